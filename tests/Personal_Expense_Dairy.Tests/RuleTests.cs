/*
 * Checks the view model's rules directly (sorting and the date filters) and the forms' checks and
 * edit count through the phone host, each on a fresh store.
 */
using System;
using System.Linq;
using LocalDatabase.Model;
using Xunit;

namespace Personal_Expense_Dairy.Tests
{
    /// <summary>
    /// The rules that the jobs rest on: sorting, the date filters at their edges, validation, the edit count.
    /// </summary>
    public class RuleTests
    {
        [Fact]
        public void EachSortFieldSortsBothWays()
        {
            Phone.NewStore();
            Phone.Seed(("a", 2, new DateTime(2025, 1, 1)), ("b", 1, new DateTime(2025, 1, 3)), ("c", 3, new DateTime(2025, 1, 2)));
            // Each case is sortOption, asc and the expected order; with a priced 2 on 1 January, b
            // priced 1 on 3 January and c priced 3 on 2 January, option 0 follows the dates, 1 the
            // names and 2 the prices.
            var cases = new[] { (0, true, "acb"), (0, false, "bca"), (1, true, "abc"), (1, false, "cba"), (2, true, "bac"), (2, false, "cab") };
            foreach (var (option, asc, order) in cases)
            {
                App.ViewModel.sortOption = option;
                App.ViewModel.asc = asc;
                App.ViewModel.LoadCollectionsFromDatabse();
                Assert.Equal(order, string.Concat(App.ViewModel.records.Select(r => r.itemName)));
            }
        }

        [Fact]
        public void EachDateFilterSelectsTheRecordsOnItsEdgesAndNoneBeyond()
        {
            Phone.NewStore();
            string[] dates = { "2024-12-31", "2025-01-01", "2025-02-28", "2025-03-01", "2025-05-31", "2025-06-01", "2025-06-07",
                "2025-06-08", "2025-06-14", "2025-06-14 18:00", "2025-06-15", "2025-06-16", "2025-06-30", "2025-07-01", "2025-12-31", "2026-01-01" };
            // Each record is named by its date string, so the lists below read as dates.
            Phone.Seed(dates.Select(d => (d, 1f, DateTime.Parse(d))).ToArray());
            DateTime day = new DateTime(2025, 6, 15);
            Func<Action, string> shown = load =>
            {
                load();
                return string.Join(" ", App.ViewModel.records.OrderBy(r => r.date).Select(r => r.itemName));
            };

            // For 15 June: the day alone; the range keeps the 18:00 record on its last day; the
            // week runs from the 8th through the 15th; the month takes all of June, days after the
            // 15th too; the three months add 31 May but not 1 March; the year is 2025-01-01
            // through 2025-12-31.
            Assert.Equal("2025-06-15", shown(() => App.ViewModel.LoadDbDate(day)));
            Assert.Equal("2025-06-08 2025-06-14 2025-06-14 18:00", shown(() => App.ViewModel.LoadDbDateRange(new DateTime(2025, 6, 8), new DateTime(2025, 6, 14))));
            Assert.Equal("2025-06-08 2025-06-14 2025-06-14 18:00 2025-06-15", shown(() => App.ViewModel.LoadDbWeek(day)));
            string june = "2025-06-01 2025-06-07 2025-06-08 2025-06-14 2025-06-14 18:00 2025-06-15 2025-06-16 2025-06-30";
            Assert.Equal(june, shown(() => App.ViewModel.LoadDbMonth(day)));
            Assert.Equal("2025-05-31 " + june, shown(() => App.ViewModel.LoadDb3Months(day)));
            Assert.Equal(string.Join(" ", dates.Skip(1).Take(14)), shown(() => App.ViewModel.LoadDbYear(day)));

            // Early January: the week and the three months reach back into the year before, and no period takes
            // in the same days of another year.
            DateTime january = new DateTime(2026, 1, 3);
            Assert.Equal("2025-12-31 2026-01-01", shown(() => App.ViewModel.LoadDbWeek(january)));
            Assert.Equal("2026-01-01", shown(() => App.ViewModel.LoadDbMonth(january)));
            Assert.Equal("2025-12-31 2026-01-01", shown(() => App.ViewModel.LoadDb3Months(january)));
        }

        [Fact]
        public void EveryFormReportsAMissingNameAndABadPrice()
        {
            Phone.NewStore();
            Phone.Seed(("A", 1, DateTime.Today));
            // In each form the first submit has a price but no name, and the second has a name
            // with the price abc; the last form edits A and empties its name with a type command
            // that has no text.
            string[] forms =
            {
                "tap button1|tap recItem|type recordPrice 1|tap submitRecButton|type recordName X|type recordPrice abc|tap submitRecButton|back",
                "tap button1|tap regItem|type regPriceBox 1|tap regSubmitButton|type regNameBox X|type regPriceBox abc|tap regSubmitButton|back",
                "tap editRegButton|type regPriceBox 1|tap updateButton|type regNameBox X|type regPriceBox abc|tap updateButton|back",
                "tap button|tap button4|tap 17|tap editButton|type recordName|tap submitRecButton|type recordName X|type recordPrice abc|tap submitRecButton",
            };
            foreach (string form in forms)
            {
                string[] screens = Phone.Run(form.Split('|')).Split("== ");
                Assert.Contains(screens, s => s.Contains("errorBlock \"Enter Name correctly\""));
                Assert.Contains(screens, s => s.Contains("errorBlock \"Enter Price correctly\""));
            }
            // No form saved anything, so the file still holds only A.
            Assert.Equal(new[] { "A" }, Phone.Db().Records.Select(r => r.itemName).ToArray());
        }

        [Fact]
        public void EditAsksForOneCheckedRecordAndRefusesTwo()
        {
            Phone.NewStore();
            Phone.Seed(("A", 1, DateTime.Today), ("B", 2, DateTime.Today));
            // Edit is tapped with nothing checked, then with A (17) and B (24) both checked, then
            // with B unchecked again, which opens A.
            string output = Phone.Run("tap button", "tap button4", "tap editButton", "tap 17", "tap 24", "tap editButton", "tap 24", "tap editButton");

            Assert.Contains("MessageBox: Select at least one expense to edit", output);
            Assert.Contains("MessageBox: Only one expense can be edited at a time!", output);
            Assert.Contains("recordName [A]", output.Split("== EditRecord").Last());
        }
    }
}
