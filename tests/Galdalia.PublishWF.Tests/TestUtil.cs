/*
 * Test helpers that drive the forms through reflection, reset the shared SQLite site database and
 * the iissites.txt site list in the program's base directory, make temporary directories and poll
 * a ListBox for log messages. Tests set state with ResetDb and IisSites, act on a form through
 * Call and Get, then check results with IisState and WaitForMsg.
 */
using Microsoft.Data.Sqlite;
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

// The tests share the receiver's port, the site database and the IIS stand-in's file.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Galdalia.PublishWF.Tests
{
    static class TestUtil
    {
        public static string BaseDir => AppDomain.CurrentDomain.BaseDirectory;

        /// <summary>Calls a form's private handler or method, as its controls would.</summary>
        public static object Call(object target, string method, params object[] args)
        {
            // GetMethod matches by name only, so an overloaded name throws AmbiguousMatchException
            // and a misspelled one returns null, making Invoke throw.
            return target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(target, args);
        }

        public static T Get<T>(object target, string field)
        {
            return (T)target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(target);
        }

        /// <summary>Starts each test on an empty site database.</summary>
        public static void ResetDb()
        {
            // Pooled connections can keep publish.db open, so the pools are cleared before the
            // delete; File.Delete does nothing when the file is absent.
            SqliteConnection.ClearAllPools();
            File.Delete(Path.Combine(BaseDir, "publish.db"));
        }

        /// <summary>Lists the sites in the IIS stand-in, each stopped.</summary>
        public static void IisSites(params string[] names)
        {
            // The file is overwritten, so sites listed by earlier tests are dropped.
            File.WriteAllLines(Path.Combine(BaseDir, "iissites.txt"), names.Select(n => n + "=Stopped"));
        }

        public static string IisState(string name)
        {
            // Throws InvalidOperationException when no line starts with the name.
            return File.ReadAllLines(Path.Combine(BaseDir, "iissites.txt")).First(l => l.StartsWith(name + "=")).Split('=')[1];
        }

        public static string NewDir()
        {
            // A new GUID per call keeps tests apart; nothing here deletes these directories.
            string dir = Path.Combine(Path.GetTempPath(), "publishwf-test", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        public static void Write(string path, string text)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path, text);
        }

        public static string[] Items(ListBox listBox)
        {
            return listBox.Items.Cast<object>().Select(i => i.ToString()).ToArray();
        }

        /// <summary>Waits up to 20 seconds for a list message that contains text.</summary>
        public static void WaitForMsg(ListBox listBox, string text)
        {
            // 200 tries with a 100 ms sleep each gives the 20 second limit.
            for (int i = 0; i < 200; i++)
            {
                // Reading the items can fail while the list is changing; such a failure counts as
                // no match, and the next poll retries.
                try
                {
                    if (Items(listBox).Any(m => m.Contains(text)))
                        return;
                }
                catch (Exception)
                {
                }
                Thread.Sleep(100);
            }
            Assert.Fail("no message containing " + text + " in: " + string.Join(" | ", Items(listBox)));
        }
    }
}
