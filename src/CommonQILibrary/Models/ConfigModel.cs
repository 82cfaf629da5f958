/*
 * Holds a tree of text lines up to four levels deep. Level 1 is a single entry, and each entry at
 * levels 2 to 4 carries index fields for the levels above it.
 */
using System.Collections.Generic;

namespace CommonQILibrary.Models
{
    public class ArrowTextInfo
    {
        public string title;
        public IList<string> effect { get; set; } = new List<string>();
        public Level1TextInfo level1TextInfo { get; set; } = new Level1TextInfo();
        public IList<Level2TextInfo> level2TextInfo { get; set; } = new List<Level2TextInfo>();
        public IList<Level3TextInfo> level3TextInfo { get; set; } = new List<Level3TextInfo>();
        public IList<Level4TextInfo> level4TextInfo { get; set; } = new List<Level4TextInfo>();


    }

    public class Level1TextInfo
    {
        public IList<string> text;
    }

    public class Level2TextInfo
    {
        /// <summary>
        /// Index fields default to 0, so an entry whose indexes are never set points at index 0 of
        /// each level above. The text fields start null, unlike the lists in ArrowTextInfo.
        /// </summary>
        public int level1Index = 0;
        public IList<string> text;
    }

    public class Level3TextInfo
    {
        public int level1Index = 0;
        public int level2Index = 0;
        public IList<string> text;
    }

    public class Level4TextInfo
    {
        public int level1Index = 0;
        public int level2Index = 0;
        public int level3Index = 0;
        public IList<string> text;
    }
}
