/*
 * Shared test harness. It writes a known configuration to the file App.config names and opens the
 * summary window with a valid license. It drives WinForms from the test thread by pumping
 * messages, reading private fields through reflection and catching modal windows with a timer.
 * SmtpListener serves SMTP sessions on the mail port and records each message for tests to count
 * and inspect. Parallel runs are disabled for the assembly because tests share the one
 * configuration file, the log files and port 2525.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using StreamGuard1.forms;
using StreamGuard1.model;
using StreamGuard1.service;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace StreamGuard1.Tests
{
    // Writes the configuration file that App.config names, starts the summary window and
    // drives it as a user would.
    static class TestHelper
    {
        /// <summary>
        /// Resolved to an absolute path once, when the class is first used.
        /// </summary>
        public static readonly string ConfigurationFile =
            Path.GetFullPath(ConfigurationManager.AppSettings["configurationFile"]);

        // a server "Up" that listens, with two enabled protocols and a disabled one, and a
        // server "Down" on a port where nothing listens
        public static string writeConfiguration(int upPort, int downPort, string muteOnStartup = "N",
            string networkCheckEnabled = "N", int minimumHealthScore = 0, string hosts = "<host>localhost</host>")
        {
            // Every call overwrites the same file. Up has mmst off and rtspt and http on, Down has
            // only http, and of the two contacts the first is enabled and the second is not.
            File.WriteAllText(ConfigurationFile, $@"<application>
  <generalSettings><muteOnStartup>{muteOnStartup}</muteOnStartup><numberOfMediaPlayers>2</numberOfMediaPlayers><testDuration>1</testDuration></generalSettings>
  <streamSettings>
    <streamServer><serverName>Up</serverName><serverDescription>listens</serverDescription><serverFqdn>localhost:{upPort}</serverFqdn>
      <channels><channel><channelName>A</channelName><channelUri>/a</channelUri>
        <protocols><mmst>N</mmst><rtspt>Y</rtspt><http>Y</http></protocols></channel></channels></streamServer>
    <streamServer><serverName>Down</serverName><serverDescription>silent</serverDescription><serverFqdn>localhost:{downPort}</serverFqdn>
      <channels><channel><channelName>B</channelName><channelUri>/b</channelUri>
        <protocols><http>Y</http></protocols></channel></channels></streamServer>
  </streamSettings>
  <alertSettings><alertEnabled>Y</alertEnabled><smtpServer>localhost</smtpServer><fromAddress>monitor@localhost</fromAddress>
    <subject>Stream alert</subject><messageBody>Check the stream.</messageBody><minimumIntervalNotification>15</minimumIntervalNotification>
    <contacts>
      <contact><contactEnabled>Y</contactEnabled><contactName>On</contactName><contactEmailAddress>on@localhost</contactEmailAddress></contact>
      <contact><contactEnabled>N</contactEnabled><contactName>Off</contactName><contactEmailAddress>off@localhost</contactEmailAddress></contact>
    </contacts></alertSettings>
  <networkCheckSettings><networkCheckEnabled>{networkCheckEnabled}</networkCheckEnabled><pingInterval>1</pingInterval>
    <minimumHealthScore>{minimumHealthScore}</minimumHealthScore><hosts>{hosts}</hosts></networkCheckSettings>
</application>");
            return ConfigurationFile;
        }

        public static License license(string licenseType, DateTime startTime, DateTime expireTime)
        {
            // Start and expire times are written as DateTime tick counts.
            return new License("<license><name>Jo Tester</name><company>Acme</company><serial>1</serial>" +
                               "<email>jo@localhost</email><sourceIp>localhost</sourceIp>" +
                               "<startTime>" + startTime.Ticks + "</startTime><expireTime>" + expireTime.Ticks + "</expireTime>" +
                               "<licenseType>" + licenseType + "</licenseType><licenseCount>5</licenseCount></license>");
        }

        // the summary window, shown as Program shows it behind the license check
        public static FormSummary openSummary(bool autoStart = false, string licenseType = "EVALUATION")
        {
            var form = new FormSummary();
            // The license runs from yesterday to 30 days ahead, so it is valid now.
            form.License = license(licenseType, DateTime.Now.AddDays(-1), DateTime.Now.AddDays(30));
            form.AutoStart = autoStart;
            form.Show();
            // Waits until the N/A total is non-zero, which shows that the grid rows have been
            // loaded.
            pump(() => control<TextBox>(form, "textSummaryNa").Text != "0");
            return form;
        }

        public static T control<T>(Form form, string name) where T : Control
        {
            // Searches nested containers too, and fails if no control has that name.
            return (T) form.Controls.Find(name, true)[0];
        }

        public static T field<T>(object owner, string name)
        {
            // Finds only non-public instance fields; a missing name makes GetField return null and
            // the call then fails.
            return (T) owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);
        }

        // processes the window's messages until the condition holds, at most `seconds`
        public static bool pump(Func<bool> until, int seconds = 10)
        {
            DateTime end = DateTime.Now.AddSeconds(seconds);
            while (DateTime.Now < end)
            {
                // DoEvents runs pending window messages and timer ticks on this thread, the one
                // that created the form.
                Application.DoEvents();
                if (until())
                {
                    return true;
                }
                Thread.Sleep(20);
            }
            // One last check after the deadline, so a condition met during the final sleep still
            // counts.
            return until();
        }

        // runs the action and hands the modal window of that type name it opens to `handle`
        public static void withDialog(string typeName, Action action, Action<Form> handle)
        {
            // A WinForms timer ticks on this thread even while action blocks in ShowDialog,
            // because the modal loop keeps dispatching messages.
            var timer = new System.Windows.Forms.Timer {Interval = 300};
            timer.Tick += (sender, e) =>
            {
                var dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(form => form.GetType().Name == typeName);
                if (dialog != null)
                {
                    // Stopped first so that handle runs once even if it takes longer than the
                    // interval.
                    timer.Stop();
                    handle(dialog);
                }
            };
            timer.Start();
            // For a modal window this returns only after handle has closed it. If none opens,
            // action returns and the timer is disposed unused.
            action();
            timer.Dispose();
        }

        // runs the action and returns the text of the message box it shows, which is closed
        public static string messageOf(Action action)
        {
            string text = null;
            withDialog("MessageBoxForm", action, dialog =>
            {
                // Reads the message box form's private text field, then closes the box so the
                // action can return.
                text = field<string>(dialog, "msgbox_text");
                dialog.Close();
            });
            return text;
        }

        public static string log(string fileName)
        {
            string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, fileName);
            // A log not yet written reads as empty rather than throwing.
            return File.Exists(path) ? File.ReadAllText(path) : "";
        }
    }

    // A small SMTP server on the loopback port that the tests' App.config gives the mail client.
    class SmtpListener : IDisposable
    {
        /// <summary>
        /// Each entry holds one message's command lines plus its DATA body, joined with \n. The
        /// list is locked because the serving thread adds to it while tests read it.
        /// </summary>
        public readonly List<string> Messages = new List<string>();
        /// <summary>
        /// Fixed port 2525, which only one listener can hold at a time, so each test disposes its
        /// listener.
        /// </summary>
        private readonly TcpListener listener = new TcpListener(IPAddress.Loopback, 2525);

        public SmtpListener()
        {
            listener.Start();
            // A background thread, so a listener left running does not keep the test process
            // alive.
            new Thread(serve) {IsBackground = true}.Start();
        }

        private void serve()
        {
            try
            {
                while (true)
                {
                    // Clients are served one at a time, so a second session waits until the first
                    // ends.
                    using (var client = listener.AcceptTcpClient())
                    using (var reader = new StreamReader(client.GetStream()))
                    using (var writer = new StreamWriter(client.GetStream()) {AutoFlush = true, NewLine = "\r\n"})
                    {
                        // The greeting opens the session; the client sends nothing until it
                        // arrives.
                        writer.WriteLine("220 localhost");
                        string message = "";
                        // Every command up to QUIT or end of stream gets a 250 reply, which
                        // satisfies EHLO, MAIL FROM and RCPT TO alike.
                        for (string line = reader.ReadLine(); line != null && !line.StartsWith("QUIT"); line = reader.ReadLine())
                        {
                            message += line + "\n";
                            if (line.StartsWith("DATA"))
                            {
                                writer.WriteLine("354 go on");
                                // Body lines are kept up to the lone dot that ends them.
                                for (line = reader.ReadLine(); line != "."; line = reader.ReadLine())
                                {
                                    message += line + "\n";
                                }
                                lock (Messages)
                                {
                                    Messages.Add(message);
                                }
                            }
                            // After DATA, this 250 accepts the message.
                            writer.WriteLine("250 ok");
                        }
                        writer.WriteLine("221 bye");
                    }
                }
            }
            catch (Exception)
            {
                // stopped
            }
        }

        public int count()
        {
            lock (Messages)
            {
                return Messages.Count;
            }
        }

        public void Dispose()
        {
            // Stopping the listener makes AcceptTcpClient throw on the serving thread, which ends
            // the loop through the catch.
            listener.Stop();
        }
    }
}
