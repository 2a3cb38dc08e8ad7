using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using LocalDatabase.Model;
using Personal_Expense_Dairy;
using PhoneHost;
using Xunit;

// The app keeps its view model and the checked-box count in statics, as one phone runs one app at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Personal_Expense_Dairy.Tests
{
    /// <summary>
    /// Starts the app through the phone host on a store of its own, as a user would.
    /// </summary>
    public static class Phone
    {
        /// <summary>
        /// Points ISOSTORE_DIR at a new, empty folder: a phone the app has never run on.
        /// </summary>
        public static string NewStore()
        {
            string dir = Path.Combine(Path.GetTempPath(), "expense-dairy-" + Guid.NewGuid().ToString("N"));
            Environment.SetEnvironmentVariable("ISOSTORE_DIR", dir);
            return dir;
        }

        /// <summary>
        /// Adds records through the app's own view model, as New Record does.
        /// </summary>
        public static void Seed(params (string name, float price, DateTime date)[] records)
        {
            new App();
            foreach (var r in records)
            {
                App.ViewModel.AddRecord(new RecordDB() { itemName = r.name, price = r.price, date = r.date });
            }
        }

        /// <summary>
        /// Starts the app in the host, gives it the commands and returns every screen it printed.
        /// </summary>
        public static string Run(params string[] commands)
        {
            RecordControl.count = 0;
            StringWriter output = new StringWriter();
            Assert.Equal(0, Program.Run(new StringReader(string.Join("\n", commands)), output));
            return output.ToString();
        }

        public static string[] Pages(string output)
        {
            return Regex.Matches(output, "^== (\\w+)", RegexOptions.Multiline).Select(m => m.Groups[1].Value).ToArray();
        }

        /// <summary>
        /// The record names that each DisplayRecords screen listed under its header row.
        /// </summary>
        public static string[][] Lists(string output)
        {
            return output.Split("== ").Where(s => s.StartsWith("DisplayRecords"))
                .Select(s => Regex.Matches(s, "nameBlock \"(.*)\"").Select(m => m.Groups[1].Value).Skip(1).ToArray()).ToArray();
        }

        public static ToDataContext Db()
        {
            return new ToDataContext("Data Source=isostore:/Records.sdf");
        }
    }
}
