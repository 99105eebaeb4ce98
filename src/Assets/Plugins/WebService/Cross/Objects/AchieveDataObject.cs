/*
 * Declares the JSON payload for achievement entries; each Status field is a nullable int, so an
 * unset value (null) stays distinct from zero.
 */
namespace Cross.WebService
{
    using System;

    [Serializable]
    public class AchieveDataObject : UtilityJsonObject
    {
        public Status[] list;

        public class Status
        {
            public int? achieve_type;
            public int? achieve_num;
            public int? present_type;
            public int? present_num;
            public int? int01;
            public int? int02;
            public int? int03;
        }
    }
}
