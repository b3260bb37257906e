using System.Collections.Generic;

namespace UtilityUI
{
    /// <summary>
    /// Nodes of the help page's link tree: categories holding the links (name and URL) under them.
    /// </summary>
    public class UrlTreeList : List<UrlNode>
    {
    }

    public class UrlNode
    {
        public UrlNode(string strName, bool bCategory) : this(strName, bCategory, "")
        {
        }

        public UrlNode(string strName, bool bCategory, string strUrl)
        {
            Links = strName;
            IsCategory = bCategory;
            URL = strUrl;
            TreeList = new UrlTreeList();
        }

        /// <summary>The text shown in the tree's "Links" column.</summary>
        public string Links { get; set; }
        public bool IsCategory { get; set; }
        public string URL { get; set; }
        public UrlTreeList TreeList { get; private set; }
    }
}
