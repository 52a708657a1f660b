/*
 * Plain item shown in the jump list: an index fixed when it is built, plus a title, an icon and a
 * club number that can be set.
 */
using System;

namespace JumpListWithLargeData
{

	public class DummyData
	{

        public DummyData(int index)
        {
            this.Index = index;
        }

		public string Title { get; set; }

		public int Index { get; set; }

        public Uri IconUri { get; set; }

		public int SportClubNumber { get; set; }

	}
}
