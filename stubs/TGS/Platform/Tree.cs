// Stand-in for the platform's data tree (TGS.Controls.Tree): the check state a window keeps.
using System.Collections.Generic;

namespace TGS.Controls.Tree
{
    /// <summary>The tree nodes ("tags") checked in one window.</summary>
    public class BindTagList
    {
        public int TagType;
        public List<string> CheckTagDataGuidList = new List<string>();

        public BindTagList()
        {
        }

        public BindTagList(int tagType)
        {
            TagType = tagType;
        }
    }
}
