// Stand-in for SimpleSQL's [Ignore] (the SimpleSQL asset): a row member that is no column; sqlite-net honours it.
namespace SimpleSQL
{
	public class IgnoreAttribute : SQLite.IgnoreAttribute { }
}
