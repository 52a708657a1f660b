/*
 * Fills the jump list with 10000 generated items and lets the user re-sort them by index or by
 * club number, or turn grouping by title on and off. Each handler first writes a status text, then
 * makes the descriptor change through Dispatcher.BeginInvoke. This lets the label update before
 * the heavy re-sort or regroup runs on the UI thread.
 */
using System;
using System.Linq.Expressions;
using Microsoft.Phone.Controls;

using System.Windows;
using System.Windows.Controls;
using Telerik.Windows.Data;

namespace JumpListWithLargeData
{
	public partial class MainPage : PhoneApplicationPage
	{

		public MainPage()
		{

			this.InitializeComponent();

			
			int itemsCount = 10000;

			this.RadJumpList1.ItemsSource = DummyDataHelper.Create( itemsCount );			
		
		}

		void SortingChange( object sender, SelectionChangedEventArgs e )
		{

			this.StatusLabel.Text = "Sorting ...";

			this.Dispatcher.BeginInvoke( delegate
			{

				// Cleared first so that only the newly chosen key is in effect. Otherwise the two
				// descriptors would stack as primary and secondary sorts.
				this.RadJumpList1.SortDescriptors.Clear();


				// Selection 0 sorts by Index; any other selection sorts by SportClubNumber.
				if ( this.SortListbox.SelectedIndex == 0 )
				{

					this.RadJumpList1.SortDescriptors.Add( new GenericSortDescriptor<DummyData, int>( d => d.Index ) );

				}
				else
				{

					this.RadJumpList1.SortDescriptors.Add( new GenericSortDescriptor<DummyData, int>( d => d.SportClubNumber ) );
				}

				this.StatusLabel.Text = "Done.";

			} );

		}

		void GroupingChanged( object sender, RoutedEventArgs e )
		{

			this.StatusLabel.Text = "Grouping ...";

			this.Dispatcher.BeginInvoke( delegate
													{

														// When checked, one group descriptor on Title is
														// added; when unchecked, every group descriptor is
														// removed.
														if(this.GroupingButton.IsChecked.Value)
															this.RadJumpList1.GroupDescriptors.Add( new GenericGroupDescriptor<DummyData, string>( d => d.Title ) );
														else
                                                            this.RadJumpList1.GroupDescriptors.Clear();

			this.StatusLabel.Text = "Done.";

															});
		}

	}
}
