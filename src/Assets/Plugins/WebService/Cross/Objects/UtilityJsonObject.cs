/*
 * Base serializable reply, extended by ServerJsonObject and User, carrying the status and eof
 * flags.
 */
namespace Cross.WebService
{
    using System;

    [Serializable]
    public class UtilityJsonObject
    {
        public bool status;
        public bool eof;
    }
}
