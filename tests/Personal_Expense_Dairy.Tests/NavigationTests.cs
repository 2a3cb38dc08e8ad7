/*
 * Walks from the main page to each other page by its control and back on an empty store, checking
 * the order of the printed screens.
 */
using Xunit;

namespace Personal_Expense_Dairy.Tests
{
    public class NavigationTests
    {
        [Fact]
        public void TheMainPageShowsZeroTotalsAndEveryPageOpensFromItsControlAndGoesBack()
        {
            Phone.NewStore();
            string output = Phone.Run(
                "tap button", "tap button4", "back", "back",
                "tap button1", "tap recItem", "back",
                "tap button1", "tap regItem", "back",
                "tap editRegButton", "back",
                "tap optionButton", "back",
                "tap aboutButton", "back");

            // IndexOf from 3 skips the first header, so start holds only the first screen.
            string start = output.Substring(0, output.IndexOf("== ", 3));
            Assert.Contains("monthExpBlock \"0\"", start);
            Assert.Contains("totalExpBlock \"0\"", start);
            // Tapping button1 prints MainPage again before recItem or regItem opens its page.
            Assert.Equal(new[] { "MainPage", "Recs", "DisplayRecords", "Recs", "MainPage",
                "MainPage", "New_Record", "MainPage", "MainPage", "New_Regular", "MainPage",
                "EditRegular", "MainPage", "Options", "MainPage", "AboutPage", "MainPage" }, Phone.Pages(output));
        }
    }
}
