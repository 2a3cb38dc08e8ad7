/*
 * Drives the app one job at a time through the phone host, giving typed commands to the real pages
 * and checking the printed screens and, through a new data context, the rows left in the file.
 * Each test starts on an empty store, some seed records or a regular item first through the view
 * model, and each Phone.Run starts the app afresh for its batch of commands.
 */
using System;
using System.Linq;
using Xunit;

namespace Personal_Expense_Dairy.Tests
{
    /// <summary>
    /// One test a job, through the phone host's commands on the real pages.
    /// </summary>
    public class JobTests
    {
        /// <summary>
        /// Read once for the class, so every seeded date is relative to the same day.
        /// </summary>
        static readonly DateTime Today = DateTime.Today;

        [Fact]
        public void StartShowsThisMonthsAndTheTotalExpenseAndKeepsTheData()
        {
            Phone.NewStore();
            Phone.Seed(("Rent", 10, Today), ("Gift", 5, Today.AddMonths(-6)), ("Old", 7, Today.AddYears(-1)));
            // A run with no commands starts the app and closes it at the end of the input; the
            // second run then shows the totals after that restart: 10 this month from Rent alone,
            // and 22 = 10 + 5 + 7 in all.
            Phone.Run();

            string output = Phone.Run();
            Assert.Contains("monthExpBlock \"10\"", output);
            Assert.Contains("totalExpBlock \"22\"", output);
            // Starting twice still leaves just the one regular row the app seeds.
            Assert.Single(Phone.Db().Regular);
        }

        [Fact]
        public void NewRecordIsSavedClearsTheFieldsAndCountsInTheTotals()
        {
            Phone.NewStore();
            DateTime lastYear = Today.AddYears(-1);
            string output = Phone.Run("tap button1", "tap recItem", "type recordName Lunch", "type recordPrice 12.5",
                "date recordDate " + lastYear.ToString("yyyy-MM-dd"), "tap submitRecButton", "back");

            // The last part after a New_Record header begins with the screen after submit, where
            // the name box is empty again.
            Assert.Contains("recordName []", output.Split("== New_Record").Last());
            // The record dated a year back still counts toward the total of 12.5.
            Assert.Contains("totalExpBlock \"12.5\"", output);
            Assert.Equal(lastYear, Phone.Db().Records.Single(r => r.itemName == "Lunch").date);
        }

        [Fact]
        public void NewRegularItemIsSavedAndNewRecordsPickerFillsFromIt()
        {
            Phone.NewStore();
            string output = Phone.Run("tap button1", "tap regItem", "type regNameBox Rent", "type regPriceBox 500",
                "tap regSubmitButton", "back", "tap button1", "tap recItem", "pick regItemPicker 1", "pick regItemPicker 0");

            // screens[1] is New_Record as it opens, [2] after picking item 1 (Rent) and [3] after
            // picking item 0 (None), which empties the boxes.
            string[] screens = output.Split("== New_Record");
            Assert.Contains("regItemPicker *None | Rent", screens[1]);
            Assert.Contains("recordName [Rent]", screens[2]);
            Assert.Contains("recordPrice [500]", screens[2]);
            Assert.Contains("recordName []", screens[3]);
            Assert.Equal(500, Phone.Db().Regular.Single(r => r.regItemName == "Rent").price);
        }

        [Fact]
        public void EditRegularItemFillsFromThePickerAndUpdateSavesAndGoesBack()
        {
            Phone.NewStore();
            new App();
            App.ViewModel.AddRegular(new LocalDatabase.Model.RegDB() { regItemName = "Rent", price = 500 });
            string output = Phone.Run("tap editRegButton", "pick regItemPicker 1", "type regPriceBox 550", "tap updateButton");

            // Part 2 of the split is the EditRegular screen after picking item 1, filled from
            // Rent.
            Assert.Contains("regNameBox [Rent]", output.Split("== EditRegular")[2]);
            Assert.Equal("MainPage", Phone.Pages(output).Last());
            Assert.Equal(550, Phone.Db().Regular.Single(r => r.regItemName == "Rent").price);

            // The first item, "None", clears the boxes, so an update can't copy Rent over it.
            output = Phone.Run("tap editRegButton", "pick regItemPicker 1", "pick regItemPicker 0", "tap updateButton");
            // The update stops at the name check, and both regular rows keep their names.
            Assert.Contains("errorBlock \"Enter Name correctly\"", output);
            Assert.Equal(new[] { "None", "Rent" }, Phone.Db().Regular.Select(r => r.regItemName).ToArray());
        }

        [Fact]
        public void RecordsPageListsWhatEachChoiceSelects()
        {
            Phone.NewStore();
            DateTime old = Today.AddYears(-3).AddMonths(-6);
            Phone.Seed(("Now", 1, Today), ("Old", 2, old));
            // The lists come in order: all records, five choices that each show only today's
            // record, the part date set to old, and then custDateButton.
            string output = Phone.Run("tap button", "tap button4", "back", "tap todayButton", "back", "tap button", "back",
                "tap button1", "back", "tap button2", "back", "tap button3", "back",
                "date partDate " + old.ToString("yyyy-MM-dd"), "tap partDateButton", "back", "tap custDateButton");

            string[][] lists = Phone.Lists(output);
            Assert.Equal(new[] { "Old", "Now" }, lists[0]);
            Assert.All(lists.Skip(1).Take(5), list => Assert.Equal(new[] { "Now" }, list));
            Assert.Equal(new[] { "Old" }, lists[6]);
            Assert.Equal(new[] { "Old", "Now" }, lists[7]);
        }

        [Fact]
        public void OptionsSortOrderIsUsedByTheNextList()
        {
            Phone.NewStore();
            Phone.Seed(("B", 1, Today), ("A", 2, Today.AddDays(-1)), ("C", 3, Today.AddDays(-2)));
            string output = Phone.Run("tap button", "tap optionButton", "pick sortOptionPicker 1", "pick sortOrderOptionPicker 1",
                "back", "tap button4");

            // Of the six orders that RuleTests checks, only names descending give C, B, A from
            // these dates and prices, so both picks reach the next list.
            Assert.Equal(new[] { "C", "B", "A" }, Phone.Lists(output).Single());
        }

        [Fact]
        public void DeleteRemovesTheCheckedRowsAndAsksForOneWhenNoneIsChecked()
        {
            Phone.NewStore();
            Phone.Seed(("A", 1, Today), ("B", 2, Today), ("C", 3, Today));
            // Each row is seven lines; the checkboxes of the three records are 17, 24 and 31.
            string output = Phone.Run("tap button", "tap button4", "tap deleteButton", "tap 17", "tap 31", "tap deleteButton");

            // The first delete, with nothing checked, only shows the message; the second removes A
            // and C.
            Assert.Contains("MessageBox: Select atleast one expense to delete", output);
            Assert.Equal(new[] { "B" }, Phone.Lists(output).Last());
            Assert.Equal(new[] { "B" }, Phone.Db().Records.Select(r => r.itemName).ToArray());
        }

        [Fact]
        public void EditOneCheckedRecordSavesAndTheListShowsItAndCancelGoesBack()
        {
            Phone.NewStore();
            Phone.Seed(("A", 1, Today), ("B", 2, Today));
            // Checks B (24), sets its price to 7 and submits, then checks A (17) and leaves its
            // edit through cancel.
            string output = Phone.Run("tap button", "tap button4", "tap 24", "tap editButton", "type recordPrice 7",
                "tap submitRecButton", "tap 17", "tap editButton", "tap cancelButton");

            Assert.Contains("recordName [B]", output.Split("== EditRecord")[1]);
            // Part 3 is the DisplayRecords screen after the submit, showing the new price.
            Assert.Contains("priceBlock \"7\"", output.Split("== DisplayRecords")[3]);
            Assert.Equal("DisplayRecords", Phone.Pages(output).Last());
            Assert.Equal(7, Phone.Db().Records.Single(r => r.itemName == "B").price);
        }

        [Fact]
        public void AboutPageOpensFromTheMainPageAndItsButtonsWork()
        {
            Phone.NewStore();
            // The app bar buttons of the about page are 9 (easter egg) and 10 (back).
            string output = Phone.Run("tap aboutButton", "tap 9", "tap 10");

            // Tapping 9 keeps AboutPage showing; 10 returns to MainPage.
            Assert.Equal(new[] { "MainPage", "AboutPage", "AboutPage", "MainPage" }, Phone.Pages(output));
        }

        [Fact]
        public void OptionsOpenFromTheAppBarOfEveryPageThatHasTheButton()
        {
            Phone.NewStore();
            Phone.Seed(("A", 1, Today));
            string output = Phone.Run("tap button", "tap optionButton", "back", "tap button4", "tap 17", "tap editButton",
                "tap optionButton", "back", "tap cancelButton", "back", "back",
                "tap editRegButton", "tap optionButton", "back", "back",
                "tap button1", "tap recItem", "tap optionButton", "back", "back",
                "tap button1", "tap regItem", "tap optionButton");

            // Pairs each printed page with the next and keeps, once each, the pages printed just
            // before an Options screen.
            Assert.Equal(new[] { "Recs", "EditRecord", "EditRegular", "New_Record", "New_Regular" },
                Phone.Pages(output).Zip(Phone.Pages(output).Skip(1)).Where(p => p.Second == "Options").Select(p => p.First).Distinct().ToArray());
        }
    }
}
