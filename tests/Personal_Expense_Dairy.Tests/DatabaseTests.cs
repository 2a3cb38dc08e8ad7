/*
 * Checks the app's database through App and App.ViewModel, each test on a fresh store from
 * Phone.NewStore, reading rows back through a new data context from Phone.Db rather than from the
 * view model's own lists.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using LocalDatabase.Model;
using Xunit;

namespace Personal_Expense_Dairy.Tests
{
    public class DatabaseTests
    {
        [Fact]
        public void FirstStartCreatesRecordsSdfWithOneNoneAndASecondStartAddsNoOther()
        {
            string dir = Phone.NewStore();
            new App();
            Assert.True(File.Exists(Path.Combine(dir, "Records.sdf")));
            // A second start on the same store keeps the single None row rather than adding
            // another.
            new App();
            Assert.Equal(new[] { "None" }, Phone.Db().Regular.Select(r => r.regItemName).ToArray());
        }

        [Fact]
        public void ARecordAddedThenEditedIsReadBackWithItsNewValuesAndTheKeyTheDatabaseGave()
        {
            Phone.NewStore();
            new App();
            // The itemID of 42 is not kept: the record read back has 1, the key the database gave
            // it.
            RecordDB record = new RecordDB() { itemID = 42, itemName = "Bus", price = 2.5f, date = new DateTime(2025, 3, 1) };
            App.ViewModel.AddRecord(record);
            record.itemName = "Train";
            record.price = 4.25f;
            App.ViewModel.SaveChangesToDB();

            // A new App reads the file again, so the values below come from the database, not from
            // the object edited above.
            new App();
            RecordDB read = App.ViewModel.records.Single();
            Assert.Equal(("Train", 4.25f, new DateTime(2025, 3, 1), 1), (read.itemName, read.price, read.date, read.itemID));
        }

        [Fact]
        public void DeleteRecordAndDeleteRegularRemoveTheirRowsFromTheFile()
        {
            Phone.NewStore();
            Phone.Seed(("Bus", 2, DateTime.Today), ("Tea", 1, DateTime.Today));
            App.ViewModel.AddRegular(new RegDB() { regItemName = "Rent", price = 500 });

            App.ViewModel.DeleteRecord(App.ViewModel.records[0].itemID);
            // regular[1] is Rent, since the None row comes first; deleting it leaves None alone.
            App.ViewModel.DeleteRegular(App.ViewModel.regular[1]);

            Assert.Equal(new[] { "Tea" }, Phone.Db().Records.Select(r => r.itemName).ToArray());
            Assert.Equal(new[] { "None" }, Phone.Db().Regular.Select(r => r.regItemName).ToArray());
        }

        [Fact]
        public void ARegularItemsChangeNotificationsNameTheChangedProperties()
        {
            RegDB reg = new RegDB();
            List<string> names = new List<string>();
            reg.PropertyChanged += (sender, e) => names.Add(e.PropertyName);
            reg.regItemName = "Rent";
            reg.price = 500;

            Assert.Equal(new[] { "regItemName", "price" }, names);
        }
    }
}
