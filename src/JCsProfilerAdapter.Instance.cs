public partial class JCsProfilerAdapter
{
	/// <summary>
	/// Static, so the class keeps one value shared by all instances; it starts null.
	/// </summary>
	static object profilerInstance;
}
