/*
 * Drives Windows Forms controls with a real main window: tab handling through the static
 * FormManager, a decimal text box, a slide loop, a wizard, a scale-value box, image resizing, grid
 * filtering, colour and theme parsing, themed toolbar items, a progress bar and an expandable
 * list. The constructor shows a form holding a TabControlMsc and passes that control to
 * FormManager. Because FormManager keeps static state, Dispose resets its flags. Tests that wait
 * for timers or later layout call Pump, which runs the message loop until a condition holds or a
 * timeout passes.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;
using TorvaTor.Controls.Themes;
using TorvaTor.Controls.ToolStrips;
using TorvaTor.Gui;
using TorvaTor.Gui.Controls;
using TorvaTor.Gui.Extended.Controls;
using TorvaTor.Gui.Forms;
using Xunit;

namespace Elvero.Tests
{
    public class GuiTests : IDisposable
    {
        /// <summary>
        /// The form is shown so that its controls get window handles, which GetTabRect and the tab
        /// clicks need.
        /// </summary>
        private readonly Form _main = new Form { ClientSize = new Size(900, 600) };
        /// <summary>
        /// ConfirmOnClose is false so that closing a tab shows no question. The field is not
        /// readonly because it is passed by ref.
        /// </summary>
        private TabControlMsc _tabs = new TabControlMsc { Dock = DockStyle.Fill, ConfirmOnClose = false };

        public GuiTests()
        {
            _main.Controls.Add(_tabs);
            _main.Show();
            // FormManager keeps static state, so every flag set here must be reset in Dispose, or
            // one test's settings reach the next.
            FormManager.Initialize(ref _tabs);
            FormManager.IgnoreExitApplication = true;
            FormManager.ForceMainFormClosureFlag = false;
        }

        public void Dispose()
        {
            _main.Dispose();
            FormManager.IgnoreExitApplication = false;
            FormManager.ForceMainFormClosureFlag = false;
        }

        /// <summary>
        /// A minimal subform whose only job is to give FormManager something to show in a tab.
        /// </summary>
        private class TabScreen : MscSubform
        {
            public TabScreen()
            {
                initializeForm();
            }
        }

        /// <summary>
        /// The factory delegate runs only when FormManager creates a screen, so onCreate counts
        /// real creations and separates them from reuse of an open tab.
        /// </summary>
        private static void Open(string title, Action onCreate = null)
        {
            FormManager.OpenChildFormInTab(title, (out MscSubform f) =>
            {
                onCreate?.Invoke();
                f = new TabScreen();
            });
        }

        /// <summary>
        /// The close glyph is taken as the square at the tab's right end, with a side equal to the
        /// tab height. A tab at X 2, width 80 and height 20 gives the point (72, Y + 10).
        /// </summary>
        private static Point CloseGlyphOf(TabControl tabs, int index)
        {
            var r = tabs.GetTabRect(index);
            return new Point(r.Right - r.Height / 2, r.Y + r.Height / 2);
        }

        /// <summary>
        /// Pump runs queued messages every 10 ms until done() is true or the time runs out. It does
        /// not fail on timeout; the assertions that follow report the failure.
        /// </summary>
        private static void Pump(Func<bool> done, int milliseconds = 3000)
        {
            var watch = Stopwatch.StartNew();
            while (!done() && watch.ElapsedMilliseconds < milliseconds)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(10);
            }
        }

        [Fact]
        public void FormManagerOpensAScreenOncePerTitleAndClosesItFromItsTabGlyph()
        {
            var created = 0;
            Open("Home", () => created++);
            Open("Projects", () => created++);
            Open("Home", () => created++);

            // The second "Home" request reuses the open tab and selects it, so only two screens
            // are created.
            Assert.Equal(2, created);
            Assert.Equal(new[] { "Home", "Projects" }, _tabs.TabPages.Cast<TabPage>().Select(p => p.Text));
            Assert.All(_tabs.TabPages.Cast<TabPage>(), p => Assert.IsType<TabPageMsc>(p));
            Assert.Equal("Home", _tabs.SelectedTab.Text);
            Assert.True(FormManager.CheckIfFormIsOpened("Projects"));
            Assert.True(FormManager.CheckIfFormIsOpened<TabScreen>());

            // A click on the title closes nothing; a click on the glyph closes that tab's screen.
            var title = _tabs.GetTabRect(0);
            // A point 3 px inside the title's left edge lies outside the glyph, so no tab closes.
            FormManager.CloseChildTab(new Point(title.X + 3, title.Y + title.Height / 2), _tabs);
            Assert.Equal(2, _tabs.TabCount);
            FormManager.CloseChildTab(CloseGlyphOf(_tabs, 0), _tabs);

            Assert.Equal("Projects", _tabs.TabPages.Cast<TabPage>().Single().Text);
            Assert.False(FormManager.CheckIfFormIsOpened("Home"));
            Assert.DoesNotContain("Home", FormManager.GetChildFormNames());
        }

        [Fact]
        public void ClosingATabGoesBackToTheMostRecentlyUsedTab()
        {
            Open("A");
            Open("B");
            Open("C");
            // A, B and C were opened in that order, so C was used most recently before A was
            // selected.
            _tabs.SelectedIndex = 0;

            // Closing A selects C, the most recently used tab, rather than its neighbour B.
            Assert.Equal(DialogResult.OK, FormManager.CloseChildForm(0, _tabs));

            Assert.Equal(new[] { "B", "C" }, _tabs.TabPages.Cast<TabPage>().Select(p => p.Text));
            Assert.Equal("C", _tabs.SelectedTab.Text);
        }

        [Fact]
        public void TheLastTabStaysOpenUntilTheMainWindowClosureIsForced()
        {
            Open("Home");

            // A lone tab refuses to close and reports Cancel while ForceMainFormClosureFlag is
            // false.
            Assert.Equal(DialogResult.Cancel, FormManager.CloseChildForm("Home"));
            Assert.Equal(1, _tabs.TabCount);

            FormManager.ForceMainFormClosureFlag = true;
            Assert.Equal(DialogResult.OK, FormManager.CloseChildForm("Home"));
            Assert.Equal(0, _tabs.TabCount);
        }

        [Fact]
        public void ATabWhoseCloseWasRefusedClosesOnceAnotherTabIsOpen()
        {
            Open("Home");
            Assert.Equal(DialogResult.Cancel, FormManager.CloseChildForm("Home"));

            // The earlier refusal leaves no lasting mark: with a second tab open, the same close
            // succeeds.
            Open("Projects");
            Assert.Equal(DialogResult.OK, FormManager.CloseChildForm("Home"));
            Assert.Equal(new[] { "Projects" }, _tabs.TabPages.Cast<TabPage>().Select(p => p.Text));
        }

        [Fact]
        public void ADetachedScreenLeavesItsTabAndStaysOpenOnItsOwn()
        {
            Open("Home");
            Open("Drawing");

            // Detaching removes the tab page, and its screen is expected to live on as a top-level
            // window.
            FormManager.DetachChildForm(1, _tabs);

            Assert.Equal(new[] { "Home" }, _tabs.TabPages.Cast<TabPage>().Select(p => p.Text));
            var detached = Application.OpenForms.OfType<TabScreen>().Single(f => f.Text == "Drawing");
            Assert.True(detached.TopLevel);
            Assert.False(detached.IsEmbedded);
            // The detached form no longer sits inside the main window that Dispose frees, so the
            // test disposes it itself.
            detached.Dispose();
        }

        private class TypedBox : DecimalBox
        {
            /// <summary>
            /// Typing is simulated by raising KeyDown and then KeyPress for each character, and the
            /// character is appended only when the box leaves KeyPress unhandled, the way an edit
            /// control inserts it. Digits send their own key codes and every other character sends
            /// OemPeriod.
            /// </summary>
            public void Type(string keys)
            {
                foreach (var c in keys)
                {
                    OnKeyDown(new KeyEventArgs(char.IsDigit(c) ? Keys.D0 + (c - '0') : Keys.OemPeriod));
                    var press = new KeyPressEventArgs(c);
                    OnKeyPress(press);
                    if (!press.Handled)
                        Text += press.KeyChar;
                }
            }
        }

        [Fact]
        public void DecimalBoxKeepsNumbersOnlyAndReadsBothSeparators()
        {
            // The separators come from the current culture, so the test works under any regional
            // settings.
            var separator = System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
            var group = System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberGroupSeparator;
            var box = new TypedBox();

            // The letter and the group separator must be dropped, while the digits and the decimal
            // separator are kept.
            box.Type("1x2" + group + "5" + separator + "7");
            Assert.Equal("12" + separator + "57", box.Text);
            Assert.Equal(12.57, box.DoubleValue, 6);

            // A leading separator is completed with "0", and empty text gives a null value rather
            // than zero.
            box.Text = separator + "5";
            Assert.Equal(0.5, box.DoubleValue, 6);
            Assert.Equal("0" + separator + "5", box.Text);
            box.Text = string.Empty;
            Assert.Null(box.DoubleNullableValue);
        }

        [Fact]
        public void SlideLoopShowsTheNextImageOfItsFolder()
        {
            var root = TestEnvironment.NewFolder();
            // SlideLoop is expected to look for its images in resources/didyouknow under the
            // folder it is given.
            var folder = Path.Combine(root, "resources", "didyouknow");
            Directory.CreateDirectory(folder);
            foreach (var name in new[] { "1.png", "2.png" })
            {
                using (var image = new Bitmap(20, 20))
                    image.Save(Path.Combine(folder, name));
            }
            var loop = new TorvaTor.Gui.Extended.SlideLoop(root, "*.png", false) { Dock = DockStyle.Fill };
            _main.Controls.Add(loop);
            var picture = loop.Controls.OfType<PictureBox>().Single();
            // Loading the first image is not immediate, so the test waits for ImageLocation to be
            // set.
            Pump(() => !string.IsNullOrEmpty(picture.ImageLocation));
            var first = picture.ImageLocation;
            Assert.Equal(folder, Path.GetDirectoryName(first));

            loop.Start();
            // After Start, the timer-driven switch can take several seconds, hence the longer
            // 8-second limit.
            Pump(() => picture.ImageLocation != first, 8000);
            Assert.Equal(folder, Path.GetDirectoryName(picture.ImageLocation));
            Assert.NotEqual(first, picture.ImageLocation);
        }

        /// <summary>
        /// A two-page wizard form: page 1 is the first page and page 2 the last. GoToNextStep
        /// throws FormNeedsValidationException while Valid is false, and it keeps the page it
        /// created in Next so that tests can inspect the page the wizard moved to.
        /// </summary>
        private class Page : Form, IWizardableForm
        {
            private readonly int _number;
            public bool Valid = true;
            public bool ClosedByCloseBox;
            public Page Next;

            public Page(int number)
            {
                _number = number;
                Text = "Step " + number;
            }

            public string TextForWizardPane => "Explains step " + _number;
            public bool IsFinalForm => _number == 2;
            public bool IsInitialForm => _number == 1;
            public object GetData() => "data of step " + _number;
            public event EventHandler NeedToRedrawBottomButtonIntoWizardEvent;
            public event EventHandler InvokeNextStep;
            public Control[] GetAdditionalButtons() => null;
            public void FormClosingByCloseBox() => ClosedByCloseBox = true;

            public IWizardableForm GoToNextStep()
            {
                if (!Valid)
                {
                    throw new FormNeedsValidationException();
                }
                // On the final page no further page exists, so null is returned.
                Next = IsFinalForm ? null : new Page(_number + 1);
                return Next;
            }

            public IWizardableForm GoToPreviousStep() => new Page(_number - 1);
        }

        [Fact]
        public void WizardStepsThroughItsPagesAndReturnsTheDataOfTheLastOne()
        {
            var texts = new List<string>();
            object data;
            using (var first = new Page(1))
            using (var wizard = new Wizard())
            using (var guard = new Timer { Interval = 10000, Enabled = true })
            {
                // Snapshot of the title, the explanation text, the caption of the next button and
                // whether the back button is visible.
                Func<string> state = () => string.Join("|", wizard.Text, wizard.labelExplanation.Text, wizard.cmd_next.Text, wizard.cmd_prev.Visible);
                guard.Tick += (s, e) => wizard.Close();
                // BeginInvoke runs the clicks inside the modal loop after the dialog is on screen.
                // The first click moves to page 2, and the second click, on the button now reading
                // "OK", ends the dialog.
                wizard.Shown += (s, e) => wizard.BeginInvoke((Action)(() =>
                {
                    texts.Add(state());
                    wizard.cmd_next.PerformClick();
                    texts.Add(state());
                    wizard.cmd_next.PerformClick();
                }));
                wizard.Initialize(first);

                Assert.Equal(DialogResult.OK, wizard.ShowDialiogAndGetData(out data));
            }

            Assert.Equal("data of step 2", data);
            // Page 1 shows "Next" with no back button; page 2, the final page, shows "OK" with the
            // back button visible.
            Assert.Equal(new[] { "Step 1|Explains step 1|Next|False", "Step 2|Explains step 2|OK|True" }, texts);
        }

        [Fact]
        public void WizardStaysOnAPageThatIsNotValidAndCancelsWhenClosedWithoutItsButtons()
        {
            using (var first = new Page(1) { Valid = false })
            using (var wizard = new Wizard())
            {
                wizard.Initialize(first);
                wizard.Show();

                // Page 1 throws because it is not valid, so the wizard stays on it.
                wizard.cmd_next.PerformClick();
                Assert.Equal("Step 1", wizard.Text);

                var allowed = false;
                // The page may now be valid, but the CheckBeforeNextStep handler can still stop
                // the step through CanGoNextStep, and both must allow it.
                wizard.CheckBeforeNextStep += (s, e) => wizard.CanGoNextStep = allowed;
                first.Valid = true;
                wizard.cmd_next.PerformClick();
                Assert.Equal("Step 1", wizard.Text);

                allowed = true;
                wizard.cmd_next.PerformClick();
                Assert.Equal("Step 2", wizard.Text);

                // No button pressed on the page shown last: the close counts as Cancel.
                wizard.Close();
                Assert.Equal(DialogResult.Cancel, wizard.DialogResult);
                // The close-box notice goes to the page on screen, which is the page that
                // GoToNextStep created.
                Assert.True(first.Next.ClosedByCloseBox);
                Assert.False(first.ClosedByCloseBox);
            }
        }

        [Fact]
        public void WizardClosedAfterAStepItsPageRefusedCancels()
        {
            using (var first = new Page(1) { Valid = false })
            using (var wizard = new Wizard())
            {
                wizard.Initialize(first);
                wizard.Show();

                // The refused step leaves page 1 on screen, so page 1 gets the close-box notice.
                wizard.cmd_next.PerformClick();
                wizard.Close();

                Assert.Equal(DialogResult.Cancel, wizard.DialogResult);
                Assert.True(first.ClosedByCloseBox);
            }
        }

        [Fact]
        public void ScaleValueShowsAValueInItsUnitAndGivesItBackInBaseUnits()
        {
            using (var box = new ucScaleValue { ShowUnitsLabel = true })
            {
                var label = box.Controls.Find("ucScaleLbl", true).Single();

                // With true, the text is read in base units: 100 mm is shown as 100 / 25.4 ≈ 3.94
                // in, and BaseValue stays 100.
                box.SetControl("100", AvailaleMeasurementUnits.@in, true);
                Assert.Equal(3.94, box.ValueAsDouble);
                Assert.Equal("in", label.Text);
                Assert.Equal(100, box.BaseValue);

                // With false, the text is read in the scale's unit: a scale of 1000 is shown as
                // "m", and 2.5 gives a BaseValue of 2500.
                box.SetControl("2.5", 1000, false);
                Assert.Equal(2.5, box.ValueAsDouble);
                Assert.Equal("m", label.Text);
                Assert.Equal(2500, box.BaseValue);

                // Scales other than mm, cm, m and in change nothing.
                box.SetControl("7", .453592, false);
                Assert.Equal(2.5, box.ValueAsDouble);

                // Pounds give whole kilograms back; millimetres are not rounded.
                box.SetControl("10", AvailaleMeasurementUnits.pound, false);
                Assert.Equal("lb", label.Text);
                // 10 lb is about 4.54 kg, which is expected back as 5.
                Assert.Equal(5, box.BaseValue);
                box.SetControl("12.5", AvailaleMeasurementUnits.mm, true);
                Assert.Equal(12.5, box.BaseValue);

                // Once loaded, a TextChanged handler already sees the new unit.
                double seen = 0;
                // The handler records BaseValue when the text changes. Seeing 2500 means the new
                // unit was in place before the text was set.
                box.TextChanged += (sender, e) => seen = box.BaseValue;
                using (var form = new Form())
                {
                    form.Controls.Add(box);
                    form.Show();
                    box.SetControl("2.5", AvailaleMeasurementUnits.m, false);
                }
                Assert.Equal(2500, seen);
            }
        }

        [Fact]
        public void APhotoIsResizedIntoItsBoxKeepingItsRatio()
        {
            // A 400×200 image must fit in 100×100, so it is scaled to 100×50 and placed in the
            // middle. Rows 25 to 74 are filled, and row 75 is the transparent border.
            using (var wide = new Bitmap(400, 200))
            {
                using (var g = Graphics.FromImage(wide))
                    g.Clear(Color.Red);
                using (var resized = (Bitmap)ControlTools.ResizeImage(wide, new Size(100, 100)))
                {
                    Assert.Equal(new Size(100, 100), resized.Size);
                    Assert.Equal(Color.Red.ToArgb(), resized.GetPixel(50, 25).ToArgb());
                    Assert.Equal(0, resized.GetPixel(50, 75).A);
                }
            }
        }

        [Fact]
        public void GridFilterNarrowsOnEachKeyAndWidensFromItsBackup()
        {
            DataTable table;
            // SettingDataTable builds the table with the given column names.
            ControlTools.SettingDataTable(new[] { "Name", "City" }, out table);
            table.Rows.Add("Rossi", "Milano");
            table.Rows.Add("Bianchi", "Roma");
            table.Rows.Add("Rossetti", "Torino");
            var grid = new DataGridView();
            using (var box = new TextBox())
            {
                var shown = table;
                Action refresh = () => grid.DataSource = shown;
                // Each call sets the box text, then hands the key to the filter as the key that
                // produced that text, and returns the names of the rows now shown.
                Func<string, Keys, string[]> type = (text, key) =>
                {
                    box.Text = text;
                    ControlTools.DataGridView_FilterOneColumn(box, new KeyEventArgs(key), ref grid, ref shown, "Name", refresh);
                    return shown.Rows.Cast<DataRow>().Select(r => (string)r["Name"]).ToArray();
                };

                // Matching ignores case: "ROS" keeps both names that contain it and drops Bianchi.
                Assert.Equal(new[] { "Rossi", "Rossetti" }, type("ROS", Keys.S));
                Assert.Equal(new[] { "Rossi" }, type("rossi", Keys.I));
                Assert.Empty(type("rossix", Keys.X));
                // Backspace and Left widen the result from the full table rather than from the
                // narrowed one, so earlier filters are not compounded.
                Assert.Equal(new[] { "Rossi", "Rossetti" }, type("ross", Keys.Back));
                Assert.Equal(new[] { "Rossi", "Rossetti" }, type("ross", Keys.Left));
                // With empty text all rows come back, the grid's Tag is expected to be cleared,
                // and the grid shows the same table that the test holds.
                Assert.Equal(new[] { "Rossi", "Bianchi", "Rossetti" }, type("", Keys.Back));
                Assert.Null(grid.Tag);
                Assert.Same(shown, grid.DataSource);
            }
            grid.Dispose();
        }

        [Fact]
        public void ColoursAreParsedFromHexOrNamesWithTheDefaultForBlanks()
        {
            // Hex 2D, 7B and BC are 45, 123 and 188.
            Assert.Equal(Color.FromArgb(45, 123, 188).ToArgb(), ControlTools.ParseColor("#2D7BBC", Color.Black).ToArgb());
            Assert.Equal(Color.SteelBlue.ToArgb(), ControlTools.ParseColor("SteelBlue", Color.Black).ToArgb());

            Color color;
            // Text of white space only fails to parse, and the default colour is returned through
            // the out parameter.
            Assert.False(ControlTools.TryParseColor("  ", Color.Gray, out color));
            Assert.Equal(Color.Gray, color);
            Assert.Equal(Color.Gray, ControlTools.ParseColor(null, Color.Gray));
        }

        [Fact]
        public void ThemeSettingsRoundTripThroughXmlWithTheirFontsRebuilt()
        {
            var dialogs = new DialogsTheme { FontName = "Arial", FontSize = 12f, HeaderCommandsHeight = 40 };
            dialogs.Background = Color.FromArgb(128, 10, 20, 30);
            var buttons = new FlatButtonTheme { ForeColor = Color.Yellow };

            var readDialogs = RoundTrip(dialogs);
            var readButtons = RoundTrip(buttons);

            // Serialisation must keep the alpha channel of the colour.
            Assert.Equal(Color.FromArgb(128, 10, 20, 30).ToArgb(), ((Color)readDialogs.Background).ToArgb());
            // SidebarBackground was never set, so its default comes back.
            Assert.Equal(Color.WhiteSmoke.ToArgb(), ((Color)readDialogs.SidebarBackground).ToArgb());
            // The font is rebuilt from FontName and FontSize after deserialisation, with a regular
            // style.
            Assert.Equal(12f, readDialogs.Font.Size);
            Assert.Equal(FontStyle.Regular, readDialogs.Font.Style);
            Assert.Equal(40, readDialogs.HeaderCommandsHeight);
            Assert.Equal(Color.Yellow.ToArgb(), ((Color)readButtons.ForeColor).ToArgb());
            Assert.Equal(Color.FromArgb(45, 123, 188).ToArgb(), ((Color)readButtons.BackColor).ToArgb());
        }

        /// <summary>
        /// Serialises to a string and reads it back, so the test compares values carried by the XML
        /// and not the original object.
        /// </summary>
        private static T RoundTrip<T>(T value)
        {
            var serializer = new XmlSerializer(typeof(T));
            using (var writer = new StringWriter())
            {
                serializer.Serialize(writer, value);
                using (var reader = new StringReader(writer.ToString()))
                {
                    return (T)serializer.Deserialize(reader);
                }
            }
        }

        [Fact]
        public void ToolbarItemsTakeTheirLookFromTheTheme()
        {
            var theme = Theme.Instance.ToolStripTheme;
            using (var button = new ToolStripMenuButton())
            using (var item = new TorvaTor.Controls.ToolStrips.ToolStripMenuItem())
            using (var status = new ApplicationStatusStrip())
            {
                Assert.Equal(((Color)theme.BackColor).ToArgb(), button.BackColor.ToArgb());
                button.IsSecondaryButton = true;
                Assert.Equal(((Color)theme.SecondaryBackColor).ToArgb(), button.BackColor.ToArgb());
                button.DisplayStyle = ToolStripItemDisplayStyle.Image;
                // Setting Image display is overridden, and the button keeps Text.
                Assert.Equal(ToolStripItemDisplayStyle.Text, button.DisplayStyle);
                Assert.Equal(theme.Size, button.Size);

                item.Text = "Open Project";
                item.BackColor = Color.Red;
                // The menu item lower-cases its text and replaces a back colour set directly with
                // the theme colour.
                Assert.Equal("open project", item.Text);
                Assert.Equal(((Color)Theme.Instance.ToolStripMenuItemTheme.BackColor).ToArgb(), item.BackColor.ToArgb());

                Assert.True(status.Font.Bold);
                Assert.Equal(13f, status.Font.Size);
            }
        }

        [Fact]
        public void ProgressBarKeepsItsValueInRangeAndMarqueeIgnoresValues()
        {
            using (var bar = new ProgressBarMsc { Style = TorvaTor.Gui.Controls.ProgressBarStyle.Continuous })
            {
                // The default maximum is 100, so 150 is clamped to it.
                bar.Value = 150;
                Assert.Equal(100, bar.Value);
                bar.Maximum = 40;
                Assert.Equal(40, bar.Value);
                // A minimum above the maximum raises the maximum, and the value moves up with it.
                bar.Minimum = 60;
                Assert.Equal(60, bar.Maximum);
                Assert.Equal(60, bar.Value);
                // Negative minimums are raised to 0.
                bar.Minimum = -5;
                Assert.Equal(0, bar.Minimum);

                bar.Style = TorvaTor.Gui.Controls.ProgressBarStyle.Marquee;
                // In Marquee style a new value is ignored; in Falcon style it is applied.
                bar.Value = 10;
                Assert.Equal(60, bar.Value);
                bar.Style = TorvaTor.Gui.Controls.ProgressBarStyle.Falcon;
                bar.Value = 10;
                Assert.Equal(10, bar.Value);

                bar.ShowCurrentOfTotal = true;
                bar.CurrentOfTotalTextFormat = "of";
                // Turning on current-of-total turns the percentage off.
                Assert.False(bar.ShowPercentage);
                // The "10/60" label sits inside a child control of the bar, so the search goes two
                // levels deep.
                Assert.Contains(bar.Controls.Cast<Control>().SelectMany(c => c.Controls.Cast<Control>()), c => c.Text == "10/60");
            }
        }

        [Fact]
        public void ExpandableListOpensTheClickedEntryAfterClosingTheOpenOne()
        {
            var list = new ListWithExpandableDetails(new Dictionary<string, string> { { "Licence", "No key present" }, { "Database", "SQLite" } })
            {
                AutoSize = false,
                Size = new Size(720, 400)
            };
            _main.Controls.Add(list);
            list.BringToFront();
            // Each entry button keeps its detail panel in Tag, and the button text is the key.
            var buttons = list.Controls.Find("panelMain", true).Single().Controls.OfType<Button>().ToDictionary(b => b.Text);
            var licence = (Panel)buttons["Licence"].Tag;
            var database = (Panel)buttons["Database"].Tag;
            // A closed entry is 0 px high, which Mono shows as 1 px once the window exists.
            Assert.Equal(120, licence.Height);
            Assert.InRange(database.Height, 0, 1);

            // Opening Database must first close Licence; the height change is not immediate, so
            // the test waits for it.
            buttons["Database"].PerformClick();
            Pump(() => database.Height == 120);

            Assert.InRange(licence.Height, 0, 1);
            Assert.Equal(120, database.Height);
        }
    }
}
