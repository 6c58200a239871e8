/// <summary>
/// One achievement as CGuiAchieve shows it: its name and its description.
/// </summary>
public class CAchieve
{
	public string sName = "";
	public string sDesc = "";
}
