/*
 * Runs the compiled program against a generated CSV and checks its two outputs. Run writes the
 * given lines to Data/dane.csv in a temporary directory, switches the process working directory
 * there, invokes the entry point and reads data.json and log.txt before restoring the directory
 * and deleting it. Accepted rows come out as JSON objects and rejected rows as arrays of their raw
 * columns.
 */
using System;
using System.IO;
using System.Reflection;
using Xunit;

namespace cw2.Tests
{
    public class ProgramTests
    {
        /// <summary>
        /// Valid nine-column rows: the assertions below map the columns, in order, to Imie,
        /// Nazwisko, Dzial, System, Index, Urodziny, Email, Ojciec, Matka.
        /// </summary>
        const string Jan = "Jan,Kowalski,Informatyka,Dzienne,s1001,1999-03-14,jan@example.com,Adam,Ewa";
        const string Anna = "Anna,Nowak,Zarzadzanie,Zaoczne,s1002,2000-07-02,anna@example.com,Piotr,Maria";

        // Runs the program's entry point in a fresh working directory holding Data/dane.csv.
        static (string data, string log) Run(params string[] lines)
        {
            string dir = Directory.CreateTempSubdirectory().FullName;
            Directory.CreateDirectory(Path.Combine(dir, "Data"));
            File.WriteAllLines(Path.Combine(dir, "Data", "dane.csv"), lines);
            string before = Environment.CurrentDirectory;
            Environment.CurrentDirectory = dir;
            try
            {
                // The string array is wrapped in an object array so it reaches Main as its single
                // args parameter rather than being spread out as separate arguments.
                Assembly.Load("cw2").EntryPoint.Invoke(null, new object[] { new string[0] });
                // Both files are read relative to the temporary directory, so this must run before
                // the finally block restores the old one.
                return (File.ReadAllText("data.json"), File.ReadAllText("log.txt"));
            }
            finally
            {
                Environment.CurrentDirectory = before;
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void WritesEachFieldFromItsColumn()
        {
            var (data, log) = Run(Jan, Anna);

            // Property order differs from column order: Email is the seventh column but comes
            // third in each object.
            Assert.Equal(
                "[{\"Imie\":\"Jan\",\"Nazwisko\":\"Kowalski\",\"Email\":\"jan@example.com\",\"Dzial\":\"Informatyka\",\"System\":\"Dzienne\",\"Index\":\"s1001\",\"Urodziny\":\"1999-03-14\",\"Ojciec\":\"Adam\",\"Matka\":\"Ewa\"}," +
                "{\"Imie\":\"Anna\",\"Nazwisko\":\"Nowak\",\"Email\":\"anna@example.com\",\"Dzial\":\"Zarzadzanie\",\"System\":\"Zaoczne\",\"Index\":\"s1002\",\"Urodziny\":\"2000-07-02\",\"Ojciec\":\"Piotr\",\"Matka\":\"Maria\"}]",
                data);
            // With no rejected rows the log still exists and holds an empty JSON array.
            Assert.Equal("[]", log);
        }

        /// <summary>
        /// Cases: eight columns only; nine columns with a space in the last one; and a row that
        /// reuses Jan's index s1001 and name.
        /// </summary>
        [Theory]
        [InlineData("Ola,Lis,Informatyka,Dzienne,s1004,2001-01-01,ola@example.com,Jan", "[[\"Ola\",\"Lis\",\"Informatyka\",\"Dzienne\",\"s1004\",\"2001-01-01\",\"ola@example.com\",\"Jan\"]]")]
        [InlineData("Ola,Lis,Informatyka,Dzienne,s1004,2001-01-01,ola@example.com,Jan,Anna Maria", "[[\"Ola\",\"Lis\",\"Informatyka\",\"Dzienne\",\"s1004\",\"2001-01-01\",\"ola@example.com\",\"Jan\",\"Anna Maria\"]]")]
        [InlineData("Jan,Kowalski,Fizyka,Zaoczne,s1001,2000-01-01,inny@example.com,Jan,Ola", "[[\"Jan\",\"Kowalski\",\"Fizyka\",\"Zaoczne\",\"s1001\",\"2000-01-01\",\"inny@example.com\",\"Jan\",\"Ola\"]]")]
        public void LogsRejectedRowAndGoesOn(string bad, string expectedLog)
        {
            // The bad row sits between two valid ones, so the test checks that rows on both sides
            // of it are still written.
            var (data, log) = Run(Jan, bad, Anna);

            Assert.Equal(expectedLog, log);
            Assert.Contains("\"Imie\":\"Jan\"", data);
            Assert.Contains("\"Imie\":\"Anna\"", data);
        }
    }
}
