/*
 * Builds a list of count items, numbered from 1, that cycle through nine sport titles with
 * matching icon paths. Each club number comes from a Random seeded with 19, so every run gives the
 * same numbers. A count of zero gives an empty list.
 */
using System;
using System.Collections.Generic;

namespace JumpListWithLargeData
{
	public static class DummyDataHelper
	{

		public static List<DummyData> Create( int count )
		{

			List<string> titles = new List<string>();

			titles.Add( "Shooting" );
			titles.Add( "Motor bike" );
			titles.Add( "Diving" );
			titles.Add( "Skateboarding" );
			titles.Add( "Delta kite" );
			titles.Add( "Surf" );
			titles.Add( "Golf" );
			titles.Add( "Cycling" );
			titles.Add( "Skating" );

			List<DummyData> list = new List<DummyData>( count );

            int index = 1;

			int titleIndex = 0;

            Random randomGenerator = new Random(19);

			while( index <= count )
			{

                // Wraps after the ninth title. For example, item 10 reaches titleIndex 9, which
                // resets to 0 and so gets "Shooting" and "Images/1.png".
                if (titleIndex % titles.Count == 0)
				{
					titleIndex = 0;
				}

				list.Add( new DummyData( index ) 
					{
						IconUri = new Uri( "Images/"+  (titleIndex + 1) + ".png", UriKind.RelativeOrAbsolute ),
						Title = titles[titleIndex],
						SportClubNumber = randomGenerator.Next(1, 10000)
					} );


				titleIndex++;
				index++;
			}


			return list;
		}

	}
}
