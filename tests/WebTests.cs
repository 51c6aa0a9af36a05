/*
 * These xUnit tests drive the scoreboard form through two web features and check its controls. The
 * first is a local HTTP remote on port 3070 whose commands must carry the displayed PIN as a
 * prefix. The second is a broadcast that posts game data through an injected HttpClient. Wait
 * keeps Windows Forms messages flowing while an HTTP task runs. Cloud records posted bodies
 * instead of sending them, so a test can count them.
 */
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Xunit;
using static SolneVan.Tests.App;

namespace SolneVan.Tests
{
    public class WebTests
    {
        /// <summary>
        /// Polls the task every 10 ms and calls DoEvents between polls, so queued UI messages keep
        /// being handled while the test waits.
        /// </summary>
        static T Wait<T>(Task<T> task)
        {
            while (!task.Wait(10)) Application.DoEvents();
            // If the task failed, Result throws an AggregateException, which is what the final
            // assert in the first test catches.
            return task.Result;
        }

        static string Request(string path) => Wait(new HttpClient().GetStringAsync("http://127.0.0.1:3070/" + path));

        [Fact]
        public void WebRemoteServesThePageAndDoesCommandsHoldingThePin()
        {
            Form3 f = Start();
            f.txtHome.Text = "Eagles";
            Click(f, "btnWebRemote");
            try
            {
                string pin = Get<string>(f, "webRemoteKey");
                Assert.Equal("PIN: " + pin, Text(f, "lblWebRemoteKey"));
                Assert.Matches("^http://[0-9.]+:3070$", Text(f, "txtWebRemoteUrl"));
                Assert.Contains("Eagles", Request(""));
                // Each command is sent as the PIN immediately followed by the command text, with
                // no separator.
                foreach (string command in new[] { "sh1", "rep", "rep", "rem", "crc12c30" }) Request(pin + command);
                Assert.Equal(new[] { "1", "2", "12:30" }, new[] { Text(f, "label32"), Text(f, "textBox68"), Text(f, "label1") });
                Assert.Equal("Last transmission status: OK", Text(f, "lblWebRemoteStatus"));
                // After two further rem commands the count reads 1, not 0.
                Request(pin + "rem");
                Request(pin + "rem");
                Assert.Equal("1", Text(f, "textBox68"));
                // A wrong PIN prefix leaves label32 unchanged and changes the status text instead.
                Request("0000sh1");
                Assert.Equal("1", Text(f, "label32"));
                Assert.Equal("Check PIN on webpage", Text(f, "lblWebRemoteStatus"));
            }
            finally
            {
                // Stopping in finally shuts the listener down even when an assert above fails.
                Click(f, "btnWebRemote");
            }
            Assert.Equal("Start", Text(f, "btnWebRemote"));
            // Once stopped, nothing answers on the port, so the request throws.
            Assert.ThrowsAny<System.Exception>(() => Request(""));
        }

        class Cloud : HttpMessageHandler
        {
            public List<string> Posts = new List<string>();

            protected override async Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken token)
            {
                // The body is stored as form-encoded text, so later asserts match substrings such
                // as domain= and a2=.
                Posts.Add(await request.Content.ReadAsStringAsync());
                return new HttpResponseMessage(HttpStatusCode.OK) { Content = new StringContent("") };
            }
        }

        [Fact]
        public void WebBroadcastPostsTheGameAndStopsAfterSixtyWhenUnregistered()
        {
            Form3 f = Start();
            Cloud cloud = new Cloud();
            // Swapping in Cloud keeps every broadcast request in memory.
            Set(f, "remoteClient", new HttpClient(cloud));
            Get<TabControl>(f, "tabControl1").SelectedTab = Get<TabPage>(f, "tabWEBBroadcast");
            Get<CheckBox>(f, "chkActivateWEBService").Checked = true;
            Assert.True(Get<GroupBox>(f, "grpWebService").Enabled);
            f.txtHome.Text = "Eagles";
            Click(f, "btnStartWEBService");
            string id = Text(f, "textBox3");
            Assert.Matches("^[0-9]{8}$", id);
            Assert.Equal(id, Setting("Sets", "wsid"));
            Tick(f, "timer7_webServiceReg");
            // The poll runs off the UI thread while Wait pumps messages, until the first post has
            // been recorded.
            Wait(Task.Run(() => { while (cloud.Posts.Count < 1) Thread.Sleep(10); return 0; }));
            Assert.Contains("domain=" + id, cloud.Posts[0]);
            Assert.Contains("a2=Eagles", cloud.Posts[0]);
            Click(f, "btnStartWEBService");
            Assert.False(Get<System.Windows.Forms.Timer>(f, "timer7_webServiceReg").Enabled);

            Click(f, "btnStartWEBService");
            Assert.Equal(id, Text(f, "textBox3"));
            // The first run's post plus these 59 ticks make 60 posts; after them the timer is off
            // and registration is demanded.
            for (int i = 1; i < 60; i++) Tick(f, "timer7_webServiceReg");
            Assert.False(Get<System.Windows.Forms.Timer>(f, "timer7_webServiceReg").Enabled);
            Assert.False(Get<CheckBox>(f, "chkActivateWEBService").Enabled);
            Assert.True(Get<Label>(f, "lblRegisterWarning").Visible);
            Wait(Task.Run(() => { while (cloud.Posts.Count < 60) Thread.Sleep(10); return 0; }));
        }
    }
}
