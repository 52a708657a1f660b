/*
 * Runs the JumpListWithLargeData app from launch and drives its MainPage the way taps would.
 * Program.Start gives the App, whose RootFrame.Content is the MainPage. Program.Tap takes a
 * control name, a property and a value in one string. Each tap sets the status text at once and
 * queues the real work, so a test checks "Sorting ..." or "Grouping ..." first, calls
 * Dispatcher.Run, and then expects "Done.". Rows and group keys are read back through
 * RadJumpList1's Groups.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using JumpListWithLargeData;
using PhoneHost;
using Telerik.Windows.Controls;
using Xunit;

namespace Tests
{
    // The app as the phone stand-in starts it, tapped as a person would tap it.
    public class JumpListTests
    {
        [Fact]
        public void LaunchShowsTheStartPageAndSetsRootVisualOnTheFirstNavigationOnly()
        {
            App app = Program.Start();

            Assert.IsType<MainPage>(app.RootFrame.Content);
            Assert.Same(app.RootFrame, app.RootVisual);

            // Clearing RootVisual and navigating again proves that a later navigation leaves
            // RootVisual alone, so it is only set on the first one.
            app.RootVisual = null;
            Assert.True(app.RootFrame.Navigate(new Uri("/MainPage.xaml", UriKind.Relative)));
            Assert.Null(app.RootVisual);
        }

        [Fact]
        public void MainPageListsTenThousandRowsThroughItsTemplate()
        {
            MainPage page = Start();

            // With no grouping and no sort chosen, the single group holds all 10000 rows in Index
            // order, 1 to 10000.
            Assert.Equal(Enumerable.Range(1, 10000), Rows(page).Select(row => row.Index));
            // The page's text comes from its content tree, and the jump list adds the first three
            // rows of each group, each as its template's bound values joined by spaces.
            Assert.Contains("Images/1.png Shooting 6523", page.ToString());
        }

        [Fact]
        public void SortingShowsItsStatusThenSortsByTheChosenKeyAlone()
        {
            MainPage page = Start();

            Program.Tap(page, "SortListbox.SelectedIndex=1");
            // The status is already set when the tap returns, before any queued work has run.
            Assert.Equal("Sorting ...", Status(page));
            page.Dispatcher.Run();

            Assert.Equal("Done.", Status(page));
            // Rows must already be in SportClubNumber order, so comparing them with a sorted copy
            // of themselves checks the sort.
            Assert.Equal(Rows(page).OrderBy(row => row.SportClubNumber), Rows(page));

            Program.Tap(page, "SortListbox.SelectedIndex=0");
            page.Dispatcher.Run();

            // Getting back Index order after choosing index 0 shows that the SportClubNumber sort
            // is no longer applied.
            Assert.Equal(Enumerable.Range(1, 10000), Rows(page).Select(row => row.Index));
        }

        [Fact]
        public void GroupingOnGroupsByTitleAndOffShowsOneListAgain()
        {
            MainPage page = Start();
            RadJumpList list = (RadJumpList)page.FindName("RadJumpList1");

            Program.Tap(page, "GroupingButton.IsChecked=True");
            Assert.Equal("Grouping ...", Status(page));
            page.Dispatcher.Run();

            Assert.Equal("Done.", Status(page));
            // Keys come out in ascending text order because rows are ordered by the group key
            // before grouping.
            Assert.Equal(new[] { "Cycling", "Delta kite", "Diving", "Golf", "Motor bike", "Shooting", "Skateboarding", "Skating", "Surf" }, list.Groups.Select(group => group.Key));

            Program.Tap(page, "GroupingButton.IsChecked=False");
            page.Dispatcher.Run();

            // Rows calls Single, so this also checks that grouping off leaves exactly one group.
            Assert.Equal(10000, Rows(page).Count);
        }

        private static MainPage Start()
        {
            return (MainPage)Program.Start().RootFrame.Content;
        }

        private static string Status(MainPage page)
        {
            return ((TextBlock)page.FindName("StatusLabel")).Text;
        }

        private static List<DummyData> Rows(MainPage page)
        {
            // Single throws while more than one group is shown, so this helper only fits an
            // ungrouped list.
            return ((RadJumpList)page.FindName("RadJumpList1")).Groups.Single().Cast<DummyData>().ToList();
        }
    }
}
