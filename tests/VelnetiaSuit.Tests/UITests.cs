/*
 * UI tests for the suit's controls, their controllers and MessageBoxProvider, run with real forms
 * inside the test process. ShowAndAnswer drives the modal boxes: it starts a WinForms timer, then
 * calls the blocking show, and the timer's tick finds the visible MessageBoxEx and answers it
 * through the caller's callback. Buttons sorts a box's buttons left to right so that indexes
 * follow what the user sees, and SameImage checks the icon pixel by pixel. The assembly attribute
 * turns off parallel test runs, because every box is looked up through the shared
 * Application.OpenForms.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Velnetia.Suit.Controls;
using Velnetia.Suit.UICommon;
using Velnetia.Suit.UICommon.CtrController;
using Velnetia.Suit.UICommon.Upgrade;
using Velnetia.Suit.Utilities.Mappings;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace VelnetiaSuit.Tests
{
    public class UITests
    {
        /// <summary>
        /// The provider is built with the application icon and serves every test in the instance.
        /// </summary>
        private readonly MessageBoxProvider provider = new MessageBoxProvider(SystemIcons.Application);

        /// <summary>
        /// Runs show on this thread while a timer finds the MessageBoxEx it opens and hands it to answer.
        /// </summary>
        private static DialogResult ShowAndAnswer(Func<DialogResult> show, Action<MessageBoxEx> answer)
        {
            MessageBoxEx seen = null;
            // The timer belongs to this thread, so it ticks only while show() pumps messages here,
            // which happens inside the box's modal loop.
            using (var timer = new System.Windows.Forms.Timer { Interval = 50 })
            {
                timer.Tick += (s, e) =>
                {
                    seen = Application.OpenForms.OfType<MessageBoxEx>().FirstOrDefault(f => f.Visible);
                    if (seen != null)
                    {
                        // Stopping before answering keeps later ticks from finding the same box
                        // again while it is still visible and closing.
                        timer.Stop();
                        answer(seen);
                    }
                };
                timer.Start();
                DialogResult result = show();
                // A null here means show() returned without the timer ever finding a visible box.
                Assert.NotNull(seen);
                return result;
            }
        }

        private static Button[] Buttons(Form box)
        {
            // The Controls collection order need not match the on-screen order, so the buttons are
            // sorted by their left edge.
            return box.Controls.OfType<Button>().OrderBy(b => b.Left).ToArray();
        }

        private static bool SameImage(Image image, Icon icon)
        {
            // The image is copied into a Bitmap so GetPixel works on any Image type. Only the icon
            // bitmap's area is compared, so extra pixels beyond it are ignored.
            using (var actual = new Bitmap(image))
            using (var expected = icon.ToBitmap())
            {
                for (int x = 0; x < expected.Width; x++)
                    for (int y = 0; y < expected.Height; y++)
                        if (actual.GetPixel(x, y) != expected.GetPixel(x, y)) return false;
            }
            return true;
        }

        [Fact]
        public void ExtendedControls_AreShownAndDrawnByTheirRenderers()
        {
            using (var form = new Form())
            {
                var menu = new MenuStripEx();
                menu.Items.Add("File");
                var context = new ContextMenuStripEx();
                context.Items.Add("Copy");
                var group = new GroupBoxEx { Text = "group", Top = 40 };
                var link = new LinkLabelEx { Text = "link", Top = 150 };
                form.Controls.AddRange(new Control[] { group, link, menu });
                form.ContextMenuStrip = context;
                int menuDrawn = 0, contextDrawn = 0;
                // Counting RenderItemText calls proves each strip actually paints through the
                // renderer checked below.
                menu.Renderer.RenderItemText += (s, e) => menuDrawn++;
                context.Renderer.RenderItemText += (s, e) => contextDrawn++;
                Assert.IsType<MenuStripExRenderer>(menu.Renderer);
                Assert.IsType<ProfessionalToolStripRendererEx>(context.Renderer);

                form.Show();
                context.Show(form, new Point(10, 10));
                // DoEvents processes the pending show and paint messages, so both counters are
                // above 0 once it returns.
                Application.DoEvents();
                Assert.True(menu.Visible && context.Visible && group.Visible && link.Visible);
                Assert.True(menuDrawn > 0 && contextDrawn > 0);
                context.Close();
            }
        }

        [Fact]
        public void Controllers_CreateTheirControlsAndKeepThem()
        {
            var cases = new GJControlController[] { new ButtonController(), new GJPanelController(), new GJFPanelController(), new RichTextBoxController() };
            var types = new[] { typeof(ButtonEx), typeof(PanelEx), typeof(FlowLayoutPanelEx), typeof(RichTextBoxEx) };
            // The controller keeps its last control in a private field named "control", which is
            // read by reflection.
            FieldInfo field = typeof(GJControlController).GetField("control", BindingFlags.NonPublic | BindingFlags.Instance);
            for (int i = 0; i < cases.Length; i++)
            {
                IGJControl created = cases[i].CreateControl();
                Assert.IsType(types[i], created);
                Assert.Same(created, field.GetValue(cases[i]));
                // Each CreateControl call builds a new control instead of returning the one it
                // kept.
                Assert.NotSame(created, cases[i].CreateControl());
            }
            Assert.IsAssignableFrom<IGJPanelController>(cases[1]);
            Assert.IsAssignableFrom<IGJFPanelController>(cases[2]);
        }

        [Fact]
        public void MessageBoxes_ShowTextTitleIconAndOkButton()
        {
            // Each provider method is paired with the system icon its box is expected to show.
            var cases = new (Action<string, string> show, Icon icon)[]
            {
                ((t, c) => provider.MessageOK(null, t, c), SystemIcons.Asterisk),
                ((t, c) => provider.MessageSuccess(null, t, c), SystemIcons.Information),
                ((t, c) => provider.MessageFail(null, t, c), SystemIcons.Hand),
                ((t, c) => provider.MessageWarning(null, t, c), SystemIcons.Exclamation),
                ((t, c) => provider.MessageError(null, t, c), SystemIcons.Error),
            };
            foreach (var item in cases)
            {
                // These methods return nothing, so the lambda returns DialogResult.None to fit
                // ShowAndAnswer's Func signature.
                ShowAndAnswer(() => { item.show("body", "head"); return DialogResult.None; }, box =>
                {
                    Assert.Equal("head", box.Text);
                    Assert.Contains(box.Controls.OfType<Label>(), l => l.Text == "body");
                    Assert.True(SameImage(box.Controls.OfType<PictureBox>().Single().Image, item.icon));
                    Buttons(box).Single().PerformClick();
                });
            }
        }

        [Fact]
        public void MessageQuestion_ReturnsTheClickedAnswerOrNoWhenClosed()
        {
            Assert.Equal(DialogResult.Yes, ShowAndAnswer(() => provider.MessageQuestion(null, "q"), box =>
            {
                Assert.True(SameImage(box.Controls.OfType<PictureBox>().Single().Image, SystemIcons.Question));
                Assert.Equal(new[] { "是", "否" }, Buttons(box).Select(b => b.Text).ToArray());
                Buttons(box)[0].PerformClick();
            }));
            Assert.Equal(DialogResult.No, ShowAndAnswer(() => provider.MessageQuestion(null, "q"), box => Buttons(box)[1].PerformClick()));
            // Closing the question box without clicking returns No, the same as the second button.
            Assert.Equal(DialogResult.No, ShowAndAnswer(() => provider.MessageQuestion(null, "q"), box => box.Close()));
            // The custom text replaces only the first button's caption. Closing this box returns
            // Cancel, unlike the question box above.
            Assert.Equal(DialogResult.Cancel, ShowAndAnswer(() => provider.Message(null, "m", "t", MessageBoxButtons.OKCancel, MessBoxIcons.Asterisk, "go", DialogResult.Cancel), box =>
            {
                Assert.Equal(new[] { "go", "取消" }, Buttons(box).Select(b => b.Text).ToArray());
                box.Close();
            }));
        }

        [Fact]
        public void MessageBox_IsCentredOnItsOwner()
        {
            using (var owner = new Form { StartPosition = FormStartPosition.Manual, Location = new Point(100, 80), Size = new Size(800, 600) })
            {
                owner.Show();
                Point location = Point.Empty, expected = Point.Empty;
                ShowAndAnswer(() => provider.Message(owner, "m"), box =>
                {
                    location = box.Location;
                    // The centre uses integer division: an owner 800 wide at x 100 with a box 300
                    // wide gives 100 + (800 - 300) / 2 = 350.
                    expected = new Point(owner.Left + (owner.Width - box.Width) / 2, owner.Top + (owner.Height - box.Height) / 2);
                    box.Close();
                });
                Assert.Equal(expected, location);
            }
        }

        [Fact]
        public void MessageQuestion_FromAWorkerThread_IsShownOnTheOwnersThread()
        {
            Form owner = null;
            int boxThread = 0;
            var ready = new ManualResetEvent(false);
            // A second thread owns the form and runs its message loop, while the test thread calls
            // MessageQuestion as a worker would.
            var ui = new Thread(() =>
            {
                owner = new Form();
                var timer = new System.Windows.Forms.Timer { Interval = 50 };
                timer.Tick += (s, e) =>
                {
                    var box = Application.OpenForms.OfType<MessageBoxEx>().FirstOrDefault(f => f.Visible);
                    if (box != null)
                    {
                        timer.Stop();
                        boxThread = Thread.CurrentThread.ManagedThreadId;
                        Buttons(box)[0].PerformClick();
                    }
                };
                owner.Shown += (s, e) => { timer.Start(); ready.Set(); };
                Application.Run(owner);
            });
            ui.Start();
            // The wait ensures the owner has been created and shown, so the owner variable is set
            // before it is used here.
            Assert.True(ready.WaitOne(10000));
            // The answer must still come back to this calling thread as the return value.
            Assert.Equal(DialogResult.Yes, provider.MessageQuestion(owner, "q"));
            Assert.Equal(ui.ManagedThreadId, boxThread);
            // The form belongs to the UI thread, so Close is sent through Invoke. Join then
            // confirms that thread's message loop has ended.
            owner.Invoke(new Action(owner.Close));
            Assert.True(ui.Join(10000));
        }

        [Fact]
        public void SerializationHelper_WritesIntoNewFoldersAndReadsBack()
        {
            // The random folder and the "a" and "b" folders do not exist yet, so Serialize has to
            // create them before it writes the file.
            string path = Path.Combine(Path.GetTempPath(), "velnetia-" + Guid.NewGuid().ToString("N"), "a", "b", "update.xml");
            SerializationHelper.Serialize(new UpdateRootMapping { ProductName = "p" }, path);
            Assert.Equal("p", SerializationHelper.DeSerialize<UpdateRootMapping>(path).ProductName);
        }
    }
}
