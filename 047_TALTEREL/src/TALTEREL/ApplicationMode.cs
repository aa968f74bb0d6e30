namespace TALTEREL
{
///<summary>
/// Application mode type enumeration.
///</summary>
public enum ApplicationMode 
{
	/// <summary>
	/// The default value, which ApplicationInfo.Mode holds until it is set.
	/// </summary>
	Standard, 
    Demo,
    MakingDemoData,
    D_Special,

}
}
