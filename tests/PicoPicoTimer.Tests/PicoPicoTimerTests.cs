/*
 * Drives the PicoPicoTimer window through xUnit tests that open a real form, press its buttons
 * with PerformClick, send keys to its time fields and pump messages with Application.DoEvents,
 * then read its private controls and fields by reflection. The constructor gives each test a fresh
 * form, after deleting both setting files and clearing the static Settings.Instance, so no test
 * starts from another test's saved state. Dispose then closes the form and deletes the files
 * again. Timing checks go through WaitFor, which keeps pumping messages while it polls. The sound
 * tests write tiny WAV files into the temp folder.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace PicoPicoTimer.Tests {
    // What the user does with the window, through the real form: created, shown, its buttons pressed, its controls read.
    public class PicoPicoTimerTests : IDisposable {
        // Where the form keeps its settings: PicoPicoTimer.ini, and the old PicoPicoTimer.config, beside the program.
        private static readonly string Ini = SettingPath("GetSettingPath");
        private static readonly string Config = SettingPath("GetSettingPathOld");

        /// <summary>
        /// The window under test; SettingsAreSavedOnCloseAndReadBack replaces it, so Dispose
        /// releases whichever form is current.
        /// </summary>
        private PicoPicoTimer form;

        public PicoPicoTimerTests() {
            // File.Delete does nothing when the file is absent, so this also works on a clean
            // first run.
            File.Delete(Ini);
            File.Delete(Config);
            // Instance is static, so without this a new form would pick up the Settings object
            // left by the previous test's form.
            PicoPicoTimer.Settings.Instance = null;
            form = Open();
        }

        /// <summary>
        /// Runs after every test, removing whatever setting files that test's form wrote so they
        /// cannot reach the next test.
        /// </summary>
        public void Dispose() {
            form.Dispose();
            File.Delete(Ini);
            File.Delete(Config);
        }

        /// <summary>
        /// Invokes a private, parameterless static method of PicoPicoTimer.Settings by name, so the
        /// tests use the paths the form itself uses. A wrong name makes GetMethod return null,
        /// which fails the class's static initialisation.
        /// </summary>
        private static string SettingPath(string name) {
            return (string)typeof(PicoPicoTimer.Settings).GetMethod(name, BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);
        }

        /// <summary>
        /// DoEvents processes the messages that Show queues, so the form has settled before a test
        /// reads it.
        /// </summary>
        private static PicoPicoTimer Open() {
            var window = new PicoPicoTimer();
            window.Show();
            Application.DoEvents();
            return window;
        }

        /// <summary>
        /// Reads a private instance field of the current form by name. A missing name throws
        /// NullReferenceException, and a field of the wrong type throws InvalidCastException.
        /// </summary>
        private T Get<T>(string name) {
            return (T)typeof(PicoPicoTimer).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        private Button Button(string name) => Get<Button>(name);
        /// <summary>
        /// The time and delay spinners share the numericUpDown prefix, so "Seconds" gives
        /// numericUpDownSeconds.
        /// </summary>
        private NumericUpDown Field(string name) => Get<NumericUpDown>("numericUpDown" + name);
        /// <summary>
        /// There is no zero padding, so ten minutes reads 0:10:0 and one second under a minute
        /// reads 0:0:59. Every assertion compares against this form.
        /// </summary>
        private string Time => $"{Field("Hours").Value}:{Field("Minutes").Value}:{Field("Seconds").Value}";
        /// <summary>
        /// status is read as object and compared through its ToString text, such as Stop, Running
        /// or Buzzer.
        /// </summary>
        private string Status => Get<object>("status").ToString();

        // Pumps the form's messages until done() holds or ms have passed; says whether done() held.
        private static bool WaitFor(Func<bool> done, int ms) {
            var end = DateTime.Now.AddMilliseconds(ms);
            while (DateTime.Now < end) {
                Application.DoEvents();
                if (done()) return true;
                Thread.Sleep(10);
            }

            // One last check after the deadline, so a condition met during the final sleep still
            // counts.
            return done();
        }

        // A key typed in a time field: KeyDown then KeyUp on the text box inside it, which has the keyboard.
        private static KeyEventArgs Type(Control field, Keys key) {
            var e = new KeyEventArgs(key);
            // Single throws unless the spinner holds exactly one TextBox, the child that receives
            // the keystrokes.
            var box = field.Controls.OfType<TextBox>().Single();
            // OnKeyDown and OnKeyUp are protected on Control, so they are invoked by reflection.
            // Both get the same args, so the caller sees SuppressKeyPress if either handler sets
            // it.
            foreach (var name in new[] {"OnKeyDown", "OnKeyUp"})
                typeof(Control).GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(box, new object[] {e});
            return e;
        }

        private static string Wav(string name) {
            var path = Path.Combine(Path.GetTempPath(), name);
            // The using declaration disposes the writer at the end of the method, closing the file
            // before the path goes to the form.
            using var writer = new BinaryWriter(File.Create(path));
            writer.Write(Encoding.ASCII.GetBytes("RIFF"));
            // The RIFF size counts everything after the first eight bytes: 4 for WAVE, 24 for the
            // fmt chunk and 8 + 8 for the data chunk, 44 in all.
            writer.Write(44);
            writer.Write(Encoding.ASCII.GetBytes("WAVEfmt "));
            writer.Write(16);
            // PCM format, then one channel.
            writer.Write((short)1);
            writer.Write((short)1);
            // The sample rate, then the byte rate, which is 8000 samples × 1 channel × 1 byte =
            // 8000.
            writer.Write(8000);
            writer.Write(8000);
            writer.Write((short)1);
            writer.Write((short)8);
            writer.Write(Encoding.ASCII.GetBytes("data"));
            // The data chunk length matches the eight zero bytes written next.
            writer.Write(8);
            writer.Write(new byte[8]);
            return path;
        }

        [Fact]
        public void OpenShowsProductNameVersionAndTenMinutes() {
            Assert.Equal("PicoPicoTimer", form.Text);
            Assert.Equal("v.1.2.1.16", Get<Label>("labelVer").Text);
            // With both setting files deleted, this is the time a new window starts with.
            Assert.Equal("0:10:0", Time);
            Assert.NotNull(form.Icon);
            // Same, not Equal: the tray icon holds the very Icon object the window uses.
            Assert.Same(form.Icon, Get<NotifyIcon>("notifyIcon1").Icon);
        }

        [Fact]
        public void StartCountsDownOnceASecondAcrossTheMinute() {
            Field("Minutes").Value = 1;
            Field("Seconds").Value = 0;
            // Typing S in a time field starts the count, as the button text turning to Stop shows.
            Type(Field("Seconds"), Keys.S);
            Assert.Equal("Stop(&S)", Button("buttonStart").Text);
            // 1:00 must roll over to 0:59 and then to 0:58, each within 1.5 s.
            Assert.True(WaitFor(() => Time == "0:0:59", 1500));
            Assert.True(WaitFor(() => Time == "0:0:58", 1500));
            // Stops the count so it does not run on past the test.
            Button("buttonStart").PerformClick();
        }

        [Fact]
        public void StopHaltsAndRestoresTheStartedTime() {
            SetSeconds(5);
            Button("buttonStart").PerformClick();
            // Reaching 0:0:4 proves the count is running before Stop is pressed.
            Assert.True(WaitFor(() => Time == "0:0:4", 1500));
            Button("buttonStart").PerformClick();
            // Stop puts back the time the count started from, not the time it had reached.
            Assert.Equal("0:0:5", Time);
            Assert.Equal("Start(&S)", Button("buttonStart").Text);
            // More than a second of pumping with no change shows that no tick slipped through
            // after Stop.
            WaitFor(() => false, 1200);
            Assert.Equal("0:0:5", Time);

            // Stop pressed while the last tick waits for the window: it halts there, with no alarm and no late tick.
            SetSeconds(1);
            Button("buttonStart").PerformClick();
            // Sleep holds the window's thread past the one-second tick, so that tick is due but
            // not yet handled when Stop is pressed.
            Thread.Sleep(1300);
            var window = Thread.CurrentThread;
            // If Stop blocks on the late tick, this thread-pool timer interrupts the window's
            // thread after 5 s, so the test fails instead of hanging. Disposing the timer after
            // the click cancels it.
            using (new System.Threading.Timer(_ => window.Interrupt(), null, 5000, Timeout.Infinite))
                Button("buttonStart").PerformClick();
            // Pumps messages so any queued tick runs now, after Stop.
            WaitFor(() => false, 300);
            Assert.Equal("Stop", Status);
            Assert.Equal("0:0:1", Time);
        }

        private void SetSeconds(int seconds) {
            // Reset zeroes all three fields while the count is stopped, so the time ends up as
            // exactly 0:0:seconds.
            Button("buttonReset").PerformClick();
            Field("Seconds").Value = seconds;
        }

        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void AlarmAtZeroRingsUntilStartIsPressed(bool useBeep) {
            // Runs once with the beep and once with the two WAV files.
            Get<CheckBox>("checkBoxUseBeep").Checked = useBeep;
            Get<TextBox>("textBoxSound1").Text = Wav("first.wav");
            Get<TextBox>("textBoxSound2").Text = Wav("second.wav");
            SetSeconds(1);
            Button("buttonStart").PerformClick();
            // Buzzer means the count reached zero and the alarm is sounding; 3 s leaves slack
            // beyond the one-second run.
            Assert.True(WaitFor(() => Status == "Buzzer", 3000));
            Assert.Equal("0:0:0", Time);
            Assert.Equal("Stop(&S)", Button("buttonStart").Text);
            // While the alarm rings the button still reads Stop. Pressing it silences the alarm
            // and puts back the 0:0:1 the count began from.
            Button("buttonStart").PerformClick();
            Assert.Equal("Stop", Status);
            Assert.Equal("0:0:1", Time);
            Assert.Equal("Start(&S)", Button("buttonStart").Text);
        }

        [Fact]
        public void ResetZeroesOnlyWhileStopped() {
            SetSeconds(5);
            Button("buttonStart").PerformClick();
            // Reset while running is ignored, leaving 0:0:5.
            Button("buttonReset").PerformClick();
            Assert.Equal("0:0:5", Time);
            // This press stops the run and restores 0:0:5, and the preset then gives Reset a time
            // other than the starting one to clear.
            Button("buttonStart").PerformClick();
            Button("button3min").PerformClick();
            Button("buttonReset").PerformClick();
            Assert.Equal("0:0:0", Time);
        }

        [Fact]
        public void PresetsSetTheirTimes() {
            // A preset overwrites all three fields, so 60 min leaves no minutes or seconds behind.
            Button("button60min").PerformClick();
            Assert.Equal("1:0:0", Time);
            Button("button10min").PerformClick();
            Assert.Equal("0:10:0", Time);
            Button("button3min").PerformClick();
            Assert.Equal("0:3:0", Time);
        }

        [Fact]
        public void DisplayOffRunsToItsEnd() {
            // PerformClick does nothing on a control that cannot be selected, so the option panel
            // is shown first.
            Button("buttonOption").PerformClick();
            Exception thrown = null;
            // Exceptions raised in handlers while messages are pumped go to
            // Application.ThreadException instead of the test, so one is caught here and must stay
            // null.
            ThreadExceptionEventHandler handler = (sender, e) => thrown = e.Exception;
            Application.ThreadException += handler;
            Button("buttonDisplayOff").PerformClick();
            Type(Field("Hours"), Keys.D);
            WaitFor(() => false, 1000);
            Application.ThreadException -= handler;
            Assert.Null(thrown);
            Assert.Equal("Stop", Status);
        }

        [Fact]
        public void StartDisplayOffStartsAfterTheStartDelay() {
            // With this box checked, PerformClick itself must take at least 500 ms, and the count
            // must be running when it returns.
            Get<CheckBox>("checkBoxDisplayOff").Checked = true;
            SetSeconds(5);
            var started = DateTime.Now;
            Button("buttonStart").PerformClick();
            Assert.True(DateTime.Now - started >= TimeSpan.FromMilliseconds(500));
            Assert.Equal("Running", Status);
            Assert.True(WaitFor(() => Time == "0:0:4", 1500));
            Button("buttonStart").PerformClick();
        }

        [Fact]
        public void OptionShowsAndHidesThePanel() {
            Button("buttonOption").PerformClick();
            // Opening the panel grows the window from 286×160 to 320×352, closing it shrinks it
            // back, and Settings.Instance.OptionVisible records the choice.
            Assert.Equal(320, form.Width);
            Assert.Equal(352, form.Height);
            Assert.True(Get<GroupBox>("groupBoxOption").Visible);
            Assert.True(Get<Label>("labelVer").Visible);
            Assert.Equal("Op Close", Button("buttonOption").Text);
            Assert.True(PicoPicoTimer.Settings.Instance.OptionVisible);
            Button("buttonOption").PerformClick();
            Assert.Equal(286, form.Width);
            Assert.Equal(160, form.Height);
            Assert.False(Get<GroupBox>("groupBoxOption").Visible);
            Assert.Equal("Option", Button("buttonOption").Text);
            Assert.False(PicoPicoTimer.Settings.Instance.OptionVisible);
        }

        // Answers the next sound file dialog: accept its file, or close it; counts the dialogs answered.
        private int answered;

        /// <summary>
        /// A modal dialog runs its own message loop inside PerformClick, so the answer must come
        /// from a WinForms timer started before the click. Every 300 ms the timer looks for a modal
        /// form, accepts or closes the first one it finds, and disposes itself so it answers only
        /// once.
        /// </summary>
        private void AnswerDialog(bool accept) {
            var timer = new System.Windows.Forms.Timer {Interval = 300};
            timer.Tick += (sender, e) => {
                foreach (Form open in Application.OpenForms) {
                    if (!open.Modal) continue;
                    timer.Dispose();
                    answered++;
                    // AcceptButton is null on a form that sets none, and this line would then
                    // throw.
                    if (accept) open.AcceptButton.PerformClick();
                    else open.Close();
                    return;
                }
            };
            timer.Start();
        }

        [Fact]
        public void SoundButtonsChooseAWavFileOrSayNotFound() {
            Button("buttonOption").PerformClick();
            var wav = Wav("chosen.wav");
            Get<CheckBox>("checkBoxUseBeep").Checked = false;
            Get<TextBox>("textBoxSound1").Text = wav;
            Get<TextBox>("textBoxSound2").Text = wav;
            // Accepting returns the file the box already holds, and closing keeps it; answered
            // shows that each click did open a dialog.
            AnswerDialog(true);
            Button("buttonSound1").PerformClick();
            Assert.Equal(wav, Get<TextBox>("textBoxSound1").Text);
            AnswerDialog(false);
            Button("buttonSound2").PerformClick();
            Assert.Equal(wav, Get<TextBox>("textBoxSound2").Text);
            Assert.Equal(2, answered);

            // Checking the beep box disables both file boxes and their buttons. The control name
            // is passed as the assertion message.
            Get<CheckBox>("checkBoxUseBeep").Checked = true;
            foreach (var name in new[] {"textBoxSound1", "textBoxSound2", "buttonSound1", "buttonSound2"})
                Assert.False(Get<Control>(name).Enabled, name);
        }

        [Fact]
        public void SoundTestPlaysTheFirstThenTheSecondSound() {
            Button("buttonOption").PerformClick();
            var first = Wav("first.wav");
            var second = Wav("second.wav");
            Get<CheckBox>("checkBoxUseBeep").Checked = false;
            Get<TextBox>("textBoxSound1").Text = first;
            Get<TextBox>("textBoxSound2").Text = second;
            Button("buttonSoundTest").PerformClick();
            // player is null until something plays, hence the ?. operator, and its SoundLocation
            // shows which file is playing.
            Func<string> playing = () => Get<System.Media.SoundPlayer>("player")?.SoundLocation;
            // The first file must start within 0.5 s, and the second must follow within 3 s.
            Assert.True(WaitFor(() => playing() == first, 500));
            Assert.True(WaitFor(() => playing() == second, 3000));
        }

        [Fact]
        public void TopMostFollowsTheBox() {
            var box = Get<CheckBox>("checkBoxTopMost");
            box.Checked = true;
            Assert.True(form.TopMost);
            box.Checked = false;
            Assert.False(form.TopMost);
        }

        [Fact]
        public void MinimisedToTheTrayAndBackByDoubleClick() {
            var icon = Get<NotifyIcon>("notifyIcon1");
            Get<CheckBox>("checkBoxUseTasktray").Checked = true;
            // With the tray option on, minimising hides the window and shows the tray icon instead
            // of a taskbar button.
            form.WindowState = FormWindowState.Minimized;
            Assert.True(WaitFor(() => !form.Visible, 1000));
            Assert.True(icon.Visible);
            Assert.False(form.ShowInTaskbar);
            // OnDoubleClick is protected, so it is called by reflection in place of a user
            // double-clicking the icon.
            typeof(NotifyIcon).GetMethod("OnDoubleClick", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(icon, new object[] {EventArgs.Empty});
            Assert.True(form.Visible);
            Assert.Equal(FormWindowState.Normal, form.WindowState);
            Assert.False(icon.Visible);
            Assert.True(form.ShowInTaskbar);
        }

        [Fact]
        public void SettingsAreSavedOnCloseAndReadBack() {
            var wav = Wav("kept.wav");
            form.Location = new System.Drawing.Point(40, 50);
            Get<CheckBox>("checkBoxDisplayOff").Checked = true;
            Get<CheckBox>("checkBoxUseBeep").Checked = false;
            Get<CheckBox>("checkBoxUseTasktray").Checked = true;
            Get<CheckBox>("checkBoxTopMost").Checked = true;
            Field("StartDelay").Value = 700;
            Field("SoundDelay").Value = 1500;
            Get<TextBox>("textBoxSound1").Text = wav;
            Button("buttonOption").PerformClick();
            // Closing is what writes the settings, hence the file check right after.
            form.Close();
            Assert.True(File.Exists(Ini));

            // An old PicoPicoTimer.config is moved to the .ini, and read back in a new window.
            File.Move(Ini, Config);
            // Cleared again so the new window reads the moved file rather than the current
            // Settings object.
            PicoPicoTimer.Settings.Instance = null;
            form = Open();
            Assert.False(File.Exists(Config));
            Assert.True(File.Exists(Ini));
            Assert.Equal(new System.Drawing.Point(40, 50), form.Location);
            Assert.True(Get<CheckBox>("checkBoxDisplayOff").Checked);
            Assert.False(Get<CheckBox>("checkBoxUseBeep").Checked);
            Assert.True(Get<CheckBox>("checkBoxUseTasktray").Checked);
            Assert.True(form.TopMost);
            Assert.Equal(700, Field("StartDelay").Value);
            Assert.Equal(1500, Field("SoundDelay").Value);
            Assert.Equal(wav, Get<TextBox>("textBoxSound1").Text);
            // Sound 2 was never given an existing file, so it reads (not Found).
            Assert.Equal("(not Found)", Get<TextBox>("textBoxSound2").Text);
            Assert.True(Get<GroupBox>("groupBoxOption").Visible);

            // With both files there, the old one is dropped; a position off the screen comes back to 0, 0.
            File.WriteAllText(Ini, File.ReadAllText(Ini).Replace("<PosX>40</PosX>", "<PosX>-5</PosX>"));
            File.WriteAllText(Config, "");
            form.Dispose();
            form = Open();
            Assert.False(File.Exists(Config));
            Assert.Equal(new System.Drawing.Point(0, 0), form.Location);
        }

        [Fact]
        public void TimeFieldsTakeShortcutsAndNoEmptyText() {
            var seconds = Field("Seconds");
            // D is taken as a shortcut, so its key press is suppressed and no letter reaches the
            // field.
            Assert.True(Type(seconds, Keys.D).SuppressKeyPress);
            // Pumps for a second so whatever D started can settle before the next key.
            WaitFor(() => false, 1000);
            // A digit is let through to be typed.
            Assert.False(Type(seconds, Keys.D5).SuppressKeyPress);
            // Clearing the text gives back 0, never an empty field.
            seconds.Text = "";
            Assert.Equal("0", seconds.Text);
        }
    }
}
