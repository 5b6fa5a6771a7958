/*
 * Covers the harness's event paths: events typed into the FormEvent dialog and sent to the add-in,
 * a simulator that plays scenarios from scenarios.xml, and an HTTP relay. The relay answers
 * requests and passes them to the add-in as HTTPCALLBACK events. Dialogs are answered by Ui.When
 * handlers registered before the click that opens them. Results are read from ui.Errors and from
 * the add-in's own log.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;
using Xunit;

namespace UCCA.Tests
{
    public class EventTests
    {
        /// <summary>
        /// Fills the event dialog's text, sets whether the event goes as pending, and presses the
        /// named button, so one helper serves Send, Retry and Cancel.
        /// </summary>
        private static void Send(FormEvent fe, string xml, string button, bool pending = false)
        {
            fe.Controls.Find("textBoxEvent", true)[0].Text = xml;
            ((CheckBox)fe.Controls.Find("checkBoxPending", true)[0]).Checked = pending;
            ((Button)fe.Controls.Find(button, true)[0]).PerformClick();
        }

        [Fact]
        public void CustomEventsReachTheAddinUntilCancel()
        {
            Ui.Run(ui =>
            {
                ui.Create();
                string error = null;
                Ui.When<FormEvent>(fe =>
                {
                    // The first text is ill-formed, so the dialog stays open with an error label,
                    // which is read here. The handler then queues an answer for the next dialog
                    // and presses Retry with a valid event; the dialog that follows sends one more
                    // event.
                    Send(fe, "<event><Event>RINGING", "buttonSend");
                    error = fe.Visible ? fe.Controls.Find("labelError", true)[0].Text : null;
                    Ui.When<FormEvent>(again => Send(again, "<event><Event>RINGING</Event><Telephone>+44 20 7946 0999</Telephone></event>", "buttonSend"));
                    Send(fe, "<event><Event>RINGING</Event><Telephone>0044 113 496 0003</Telephone><InternationalAccess>00</InternationalAccess></event>", "buttonRetry");
                });
                ui.Click("buttonEvent");
                Assert.NotEmpty(error);
                // Worked case: a number written with a 00 access prefix, with InternationalAccess
                // set to 00, is matched to contact 3. The plus-form number that no contact has is
                // logged as unknown.
                Assert.Contains("Event RINGING: 0044 113 496 0003 is Carla Cruz", ui.Errors);
                Assert.Contains("Event RINGING: +44 20 7946 0999 is unknown", ui.Errors);

                // Ticking pending sends the packet down the pending path, which logs its Result as
                // a pending event.
                Ui.When<FormEvent>(fe => Send(fe, "<result><Result>ANSWERED</Result></result>", "buttonSend", true));
                ui.Click("buttonEvent");
                Assert.Contains("Pending event: ANSWERED", ui.Errors);

                // Cancel sends nothing, so the event never appears in the add-in's log.
                Ui.When<FormEvent>(fe => Send(fe, "<event><Event>CANCELLED</Event></event>", "buttonCancel"));
                ui.Click("buttonEvent");
                Assert.DoesNotContain("CANCELLED", ui.AddinLog());
            });
        }

        [Fact]
        public void SimulatorSendsTheScenarioInOrder()
        {
            Ui.Run(ui =>
            {
                ui.Create();
                // scenarios.xml from the output folder answers the file dialog that the simulator
                // button opens.
                Ui.WhenFileDialog(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "scenarios.xml"));
                ui.Click("buttonSimulator");
                FormEventSimulator simulator = null;
                // The test polls Application.OpenForms until the simulator window shows, then
                // reads its lists.
                ui.Until(() => (simulator = Application.OpenForms.OfType<FormEventSimulator>().FirstOrDefault()) != null);
                var scenarios = (ListBox)simulator.Controls.Find("listBoxScenarios", true)[0];
                Assert.Equal(new[] { "call from Alice Archer", "call from an unknown number" }, scenarios.Items.Cast<string>());

                scenarios.SelectedIndex = 0;
                ((Button)simulator.Controls.Find("buttonRun", true)[0]).PerformClick();
                // Running the first scenario sends three events. The positions check their order
                // in the log, and 0 < ringing also rejects a missing line, whose IndexOf is -1.
                Assert.Equal(3, ((ListBox)simulator.Controls.Find("listBoxSent", true)[0]).Items.Count);
                string log = ui.AddinLog();
                int ringing = log.IndexOf("Event RINGING: +44 20 7946 0001 is Alice Archer");
                int connected = log.IndexOf("Event CONNECTED: +44 20 7946 0001 is Alice Archer");
                int hungUp = log.IndexOf("Event HUNGUP: +44 20 7946 0001 is Alice Archer");
                Assert.True(0 < ringing && ringing < connected && connected < hungUp);
                simulator.Close();
            });
        }

        [Fact]
        public void RelayAnswersAndPassesRequestsOn()
        {
            Ui.Run(ui =>
            {
                ui.Create();
                // Binding to port 0 lets the system pick a free loopback port. The listener is
                // stopped at once so the relay can take that port through the prefix.
                var listener = new TcpListener(IPAddress.Loopback, 0);
                listener.Start();
                string prefix = "http://127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port + "/";
                listener.Stop();
                ui.Set("textBoxPort", prefix);
                var relay = ui.Get<CheckBox>("checkBoxHostHttps");
                // Ticking the relay box starts listening on the prefix in textBoxPort.
                relay.Checked = true;

                var post = (HttpWebRequest)WebRequest.Create(prefix + "call");
                post.Method = "POST";
                post.Timeout = 5000;
                using (var body = new StreamWriter(post.GetRequestStream()))
                    body.Write("number=0002");
                using (var response = (HttpWebResponse)post.GetResponse())
                    Assert.Equal("POST, OPTIONS", response.Headers["Allow"]);
                var options = (HttpWebRequest)WebRequest.Create(prefix + "call");
                options.Method = "OPTIONS";
                options.Timeout = 5000;
                options.Headers["Origin"] = "http://localhost:3000";
                options.Headers["Access-Control-Request-Headers"] = "content-type";
                using (var response = (HttpWebResponse)options.GetResponse())
                {
                    // A preflight OPTIONS request gets its Origin and requested headers echoed
                    // back as the allow-origin and allow-headers values.
                    Assert.Equal("http://localhost:3000", response.Headers["Access-Control-Allow-Origin"]);
                    Assert.Equal("content-type", response.Headers["Access-Control-Allow-Headers"]);
                    Assert.Equal("POST, OPTIONS", response.Headers["Access-Control-Allow-Methods"]);
                }
                // Both requests reach the add-in as HTTPCALLBACK events carrying method and URL,
                // and the POST event also carries its body. The test waits, since the events may
                // be logged after the responses.
                ui.Until(() => ui.Errors.Contains("Event HTTPCALLBACK OPTIONS " + prefix + "call") && ui.Errors.Contains("Event HTTPCALLBACK POST " + prefix + "call number=0002"));

                relay.Checked = false;
                // Unticking stops the relay, so a request to the prefix fails with a WebException.
                Assert.Throws<WebException>(() => WebRequest.Create(prefix).GetResponse());

                string warning = null;
                // The second argument picks only a form whose caption starts with Failed; the
                // handler records the caption and closes the box. An invalid prefix is expected to
                // raise that box when the relay starts.
                Ui.When<Form>(box => { warning = box.Text; box.Close(); }, box => box.Text.StartsWith("Failed"));
                ui.Set("textBoxPort", "no prefix");
                relay.Checked = true;
                Assert.Equal("Failed to configure HTTP listener", warning);
            });
        }
    }
}
