using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace GALVEFEN.Tests
{
    /// <summary>Builds tag download files: the delta block at 0, the static block at 29, data from 280.</summary>
    static class TagFile
    {
        public static byte[] Header(int length, byte configType, byte sensors, byte tagType, ushort interval)
        {
            byte[] b = Enumerable.Repeat((byte)0xFF, length).ToArray();
            for (int i = 0; i < 280; i++) b[i] = 0;
            b[0] = configType;
            b[79] = sensors;                       // static B50
            b[80] = tagType;                       // static B51
            for (int i = 0; i < 8; i++)            // measurement intervals at 259
            {
                b[259 + 2 * i] = (byte)(interval >> 8);
                b[260 + 2 * i] = (byte)interval;
            }
            return b;
        }

        public static void Put(byte[] b, int at, params int[] values)
        {
            for (int i = 0; i < values.Length; i++) b[at + i] = (byte)values[i];
        }

        public static string Write(string dir, string name, byte[] b)
        {
            string path = Path.Combine(dir, name);
            File.WriteAllBytes(path, b);
            return path;
        }

        public static string TempDir()
        {
            string dir = Path.Combine(Path.GetTempPath(), "galvefen-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }
    }

    /// <summary>The run folder bin/ and the forms' private parts.</summary>
    static class Run
    {
        public static readonly string Bin = Path.GetFullPath(Path.Combine(
            AppDomain.CurrentDomain.BaseDirectory, "..", "..", "..", "bin"));

        /// <summary>Runs action with bin/ as the working directory, as the programs run.</summary>
        public static void InBin(Action action)
        {
            string old = Environment.CurrentDirectory;
            Environment.CurrentDirectory = Bin;
            try { action(); }
            finally { Environment.CurrentDirectory = old; }
        }

        public static T Get<T>(Control form, string name) where T : Control
        {
            return (T)form.Controls.Find(name, true)[0];
        }

        public static object Field(object o, string name)
        {
            return o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(o);
        }

        public static object Call(object o, string name, params object[] args)
        {
            return o.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public)
                .Invoke(o, args);
        }
    }

    /// <summary>The settings the programs keep under HKEY_CURRENT_USER.</summary>
    static class Settings
    {
        public const string EditorKey = @"Software\Advanced Telemetry Systems, Inc\GALVEFENReader\Settings";

        public static void SetRegistry(string key, string name, string value)
        {
            using (RegistryKey k = Registry.CurrentUser.CreateSubKey(key))
            {
                if (value == null) k.DeleteValue(name, false);
                else k.SetValue(name, value);
            }
        }

        public static string GetRegistry(string key, string name)
        {
            using (RegistryKey k = Registry.CurrentUser.OpenSubKey(key))
                return k == null ? null : (string)k.GetValue(name);
        }

        /// <summary>
        /// Clears the account's spreadsheet editor, so that the translators start Excel with "%f";
        /// the returned action puts the saved editor back.
        /// </summary>
        public static Action ClearEditor()
        {
            string name = GetRegistry(EditorKey, "EditorName"), arguments = GetRegistry(EditorKey, "EditorArguments");
            SetRegistry(EditorKey, "EditorName", null);
            SetRegistry(EditorKey, "EditorArguments", null);
            return () =>
            {
                SetRegistry(EditorKey, "EditorName", name);
                SetRegistry(EditorKey, "EditorArguments", arguments);
            };
        }
    }

    /// <summary>Answers the dialogs that code under test opens on this thread.</summary>
    static class Ui
    {
        /// <summary>Text of a Mono message box form, or null for any other form.</summary>
        public static string MessageText(Form f)
        {
            FieldInfo fi = f.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
            return fi == null ? null : (string)fi.GetValue(f);
        }

        /// <summary>
        /// Runs action. Message boxes that open meanwhile are read and closed; any other new form is
        /// handed to answer on each tick until answer returns true. Returns the message box texts.
        /// </summary>
        public static List<string> Run(Action action, Func<Form, bool> answer = null)
        {
            var seen = new List<string>();
            var before = new HashSet<Form>(Application.OpenForms.Cast<Form>());
            var handled = new HashSet<Form>();
            var timer = new System.Windows.Forms.Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                {
                    if (before.Contains(f) || handled.Contains(f) || !f.Visible) continue;
                    string text = MessageText(f);
                    if (text != null)
                    {
                        handled.Add(f);
                        seen.Add(text);
                        f.Close();
                    }
                    else if (answer != null && answer(f))
                        handled.Add(f);
                }
            };
            timer.Start();
            try { action(); }
            finally { timer.Stop(); timer.Dispose(); }
            return seen;
        }

        /// <summary>Answers a Mono file dialog's form with a path, as a user typing it and pressing Open.</summary>
        public static bool AnswerFile(Form f, string path)
        {
            FieldInfo owner = null;
            for (Type t = f.GetType(); t != null && owner == null; t = t.BaseType)
                owner = t.GetField("owner", BindingFlags.Instance | BindingFlags.NonPublic);
            var dialog = owner == null ? null : owner.GetValue(f) as FileDialog;
            if (dialog == null) return false;
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.NonPublic;
            ((ComboBox)typeof(FileDialog).GetField("fileNameComboBox", flags).GetValue(dialog)).Text = path;
            ((Button)typeof(FileDialog).GetField("openSaveButton", flags).GetValue(dialog)).PerformClick();
            return true;
        }

        /// <summary>Waits for a line in a log file that a started program writes.</summary>
        public static string LastLine(string path, int timeoutMs = 10000)
        {
            DateTime end = DateTime.Now.AddMilliseconds(timeoutMs);
            while (DateTime.Now < end)
            {
                if (File.Exists(path))
                {
                    string[] lines = File.ReadAllLines(path);
                    if (lines.Length > 0) return lines[lines.Length - 1];
                }
                Thread.Sleep(100);
            }
            return null;
        }
    }
}
