/*
 * Section merger with only the base-class merge logic and no Terminate work.
 */
namespace PJAWRmConfigAccessor.MergeProcess
{
  internal sealed class GeneralSectionMerge : SectionMergeBase
  {
    public GeneralSectionMerge(string sectionName) : base(sectionName)
    {
    }

    public override void Terminate()
    {
    }
  }
}
