/*
 * Runs a countdown timer window. PicoTimer counts one-second ticks on a System.Timers thread and
 * calls back into the form, which shows the time left through Invoke. When the time is up, the
 * callback stays on that timer thread and loops: it flashes the window, beeps or plays WAV files,
 * and sleeps, until the Start button or S key changes status away from Buzzer. Settings is a
 * lazily created singleton that SettingLoad fills from an XML file next to the executable and
 * SettingSave writes back on close. Monitor, SendInput and FlashWindowEx are user32 calls that
 * blank the screen, wake it and flash the window.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading.Tasks;
using System.Timers;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace PicoPicoTimer {
    public partial class PicoPicoTimer : Form {
        /// <summary>
        /// Holds the persisted options. XmlSerializer writes and reads its public read/write
        /// properties.
        /// </summary>
        [Serializable]
        public class Settings {
            /// <summary>
            /// These defaults apply whenever no file is loaded. SoundDelay here is 3000, while the
            /// designer sets the field to 2000, so a first run without a file shows 2000.
            /// </summary>
            public Settings() {
                _PosX = 8;
                _PosY = 8;
                _SoundF = "";
                _SoundS = "";
                _StartDisplayOff = false;
                _UseBeep = true;
                _UseTaskTray = false;
                _StartDelay = 500;
                _SoundDelay = 3000;
                _OptionVisible = false;
                _TopMost = false;
            }

            /// <summary>
            /// Backing store for Instance. LoadFromXmlFile replaces it with a newly deserialized
            /// object.
            /// </summary>
            [NonSerialized]
            private static Settings _instance;

            /// <summary>
            /// XmlIgnore keeps the static singleton out of the serialized XML.
            /// </summary>
            [XmlIgnore]
            public static Settings Instance {
                // Created on first access, so callers never see null even when no file was loaded.
                get {
                    if (_instance == null) {
                        _instance = new Settings();
                    }

                    return _instance;
                }

                set => _instance = value;
            }

            private int _PosX;

            public int PosX {
                get => _PosX;

                set => _PosX = value;
            }

            private int _PosY;

            public int PosY {
                get => _PosY;

                set => _PosY = value;
            }

            private string _SoundF;

            public string SoundF {
                get => _SoundF;

                set => _SoundF = value;
            }

            private string _SoundS;

            public string SoundS {
                get => _SoundS;

                set => _SoundS = value;
            }

            private bool _StartDisplayOff;

            public bool StartDisplayOff {
                get => _StartDisplayOff;

                set => _StartDisplayOff = value;
            }

            private bool _UseBeep;

            public bool UseBeep {
                get => _UseBeep;

                set => _UseBeep = value;
            }

            private bool _UseTaskTray;

            public bool UseTaskTray {
                get => _UseTaskTray;

                set => _UseTaskTray = value;
            }

            private int _StartDelay;

            public int StartDelay {
                get => _StartDelay;

                set => _StartDelay = value;
            }

            private int _SoundDelay;

            public int SoundDelay {
                get => _SoundDelay;

                set => _SoundDelay = value;
            }

            private bool _OptionVisible;

            public bool OptionVisible {
                get => _OptionVisible;

                set => _OptionVisible = value;
            }

            private bool _TopMost;

            public bool TopMost {
                get => _TopMost;

                set => _TopMost = value;
            }

            /// <summary>
            /// Returns true only when a settings file exists and deserializes. On false, Instance
            /// keeps whatever it held before, normally the constructor defaults.
            /// </summary>
            public static bool LoadFromXmlFile() {
                var path = GetSettingPath();

                var pathOld = GetSettingPathOld();

                try {
                    // Moves a leftover ".config" file to the ".ini" name, or deletes it if an
                    // ".ini" already exists. Any IO failure here is ignored so that loading still
                    // proceeds.
                    if (File.Exists(pathOld)) {
                        if (File.Exists(path)) File.Delete(pathOld);
                        else
                            File.Move(pathOld, path);
                    }
                }
                catch {
                }


                try {
                    if (!File.Exists(path)) return false;
                    // Reads without a BOM-emitting encoding, matching how SaveToXmlFile writes the
                    // file.
                    using var reader = new StreamReader(path, new UTF8Encoding(false));
                    var xml = new XmlSerializer(typeof(Settings));
                    try {
                        Instance = (Settings)xml.Deserialize(reader);
                        return true;
                    }
                    catch (InvalidOperationException) {
                        return false;
                    }
                }
                catch {
                    return false;
                }
            }

            /// <summary>
            /// Returns false when the directory is too short, when the user declines to create it,
            /// or on an access error. Other exceptions propagate to the caller.
            /// </summary>
            public static bool SaveToXmlFile() {
                var path = GetSettingPath();

                var directory = Path.GetDirectoryName(path);
                // Rejects a bare drive root. For example, a startup path of "C:\" gives directory
                // "C:\", whose length is 3, so nothing is written.
                if (directory.Length < 4) return false;

                try {
                    if (!Directory.Exists(directory)) {
                        if (MessageBox.Show("ディレクトリを作成しますか？\n" + directory,
                            "質問(Optionで保存先を変更できます)",
                            MessageBoxButtons.YesNo,
                            MessageBoxIcon.Warning) != DialogResult.Yes) return false;
                        new DirectoryInfo(directory).Create();
                    }

                    // File.OpenWrite does not truncate an existing file, so the old one is deleted
                    // first. Otherwise a shorter new XML would leave trailing bytes from the old
                    // one.
                    if (File.Exists(path)) File.Delete(path);

                    using var stream = File.OpenWrite(path);
                    using var writer = new StreamWriter(stream, new UTF8Encoding(false));
                    var xml = new XmlSerializer(typeof(Settings));
                    xml.Serialize(writer, Instance);
                    return true;
                }
                catch (UnauthorizedAccessException) {
                }

                return false;
            }

            /// <summary>
            /// The settings file sits beside the executable and is named after the product, with an
            /// ".ini" extension even though its content is XML.
            /// </summary>
            private static string GetSettingPath() {
                return Path.Combine(Application.StartupPath, Application.ProductName + ".ini");
            }

            private static string GetSettingPathOld() {
                return Path.Combine(Application.StartupPath, Application.ProductName + ".config");
            }
        }

        //状態の列挙体
        private enum Status {
            /// <summary>
            /// Stop means idle, Running means counting down, and Buzzer means the alarm loop is
            /// active. Only the timer thread's endAction sets Buzzer.
            /// </summary>
            Stop,
            Running,
            Buzzer
        }

        /// <summary>
        /// Captions for buttonOption while the option panel is closed or open.
        /// </summary>
        private static String optionOpenText = "Option";
        private static String optionCloseText = "Op Close";

        /// <summary>
        /// Counts elapsed whole seconds rather than reading a clock. Each Elapsed event adds
        /// exactly one second.
        /// </summary>
        public class PicoTimer {
            /// <summary>
            /// Guards _timer and _elapsedTime between the timer thread and the UI thread's Stop
            /// call.
            /// </summary>
            private object _lockobj = new object();

            private System.Timers.Timer _timer;
            private TimeSpan _elapsedTime;
            private TimeSpan _target;

            private Action _action;
            private Action _endAction;

            /// <summary>
            /// Each call creates a new System.Timers.Timer, whose Elapsed events run on thread-pool
            /// threads. The action runs after every tick, and endAction runs once after the tick
            /// that reaches the target.
            /// </summary>
            public void Start(TimeSpan time, Action action, Action endAction) {
                _elapsedTime = new TimeSpan();

                _target = time;
                _action = action;
                _endAction = endAction;
                _timer = new System.Timers.Timer();
                _timer.Interval = 1000.0;
                _timer.Elapsed += Timer_Elapsed;
                _timer.Start();
            }

            /// <summary>
            /// A target of zero still waits one tick, because 0 &lt;= 1 s is true on the first
            /// tick. A target of 3 minutes ends on the 180th tick.
            /// </summary>
            private void Timer_Elapsed(object sender, ElapsedEventArgs e) {
                bool end;
                lock (_lockobj) {
                    // Stop sets _timer to null under the same lock, so a tick that was already
                    // queued exits here without calling either action.
                    if (_timer == null) return;
                    _elapsedTime = _elapsedTime.Add(new TimeSpan(0, 0, 1));
                    end = _target <= _elapsedTime;
                    // The timer is stopped inside the lock, so no further tick can add time after
                    // the target is reached.
                    if (end) _timer.Stop();
                }
                // outside the lock: the actions wait on the UI thread, whose Stop waits on the lock
                _action.Invoke();
                if (end) _endAction.Invoke();
            }

            /// <summary>
            /// Must follow Start, because it dereferences _timer. Setting _timer to null makes late
            /// ticks return early in Timer_Elapsed.
            /// </summary>
            public void Stop() {
                lock (_lockobj) {
                    _timer.Stop();
                    _timer = null;
                }
            }

            /// <summary>
            /// Clamped at zero. For example, a target of 10 s with 10 s elapsed gives 00:00:00,
            /// never a negative span.
            /// </summary>
            public TimeSpan TimeLeft {
                get {
                    var timeLeft = _target - _elapsedTime;
                    if (timeLeft.TotalMilliseconds <= 0.0)
                        return new TimeSpan(0, 0, 0);
                    return timeLeft;
                }
            }
        }

        /// <summary>
        /// Wraps SendMessage calls that switch the display off or on through the system-command
        /// monitor-power value.
        /// </summary>
        public static class Monitor {
            public static void PowerOff() {
                // 0xF170 = SC_MONITORPOWER
                // 0x0002 = POWER_OFF
                SendMessage(-1, 0x0112, 0xf170, 2);
            }

            public static void PowerOn() {
                // -1 = POWER_ON
                SendMessage(-1, 0x0112, 0xf170, -1);
            }

            [DllImport("user32.dll", CharSet = CharSet.Auto)]
            private static extern IntPtr SendMessage(int hWnd, uint Msg,
                int wParam, int lParam);
        }

        /// <summary>
        /// Win32 PostMessage import.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern bool PostMessage(IntPtr hWnd, uint Msg, IntPtr wParam, IntPtr lParam);

        /// <summary>
        /// Flag that marks dx and dy in MOUSEINPUT as a relative move.
        /// </summary>
        private const int MOUSEEVENTF_MOVE = 0x0001;

        /// <summary>
        /// The INPUT structure is used by SendInput to store information for synthesizing input events.
        /// See: http://msdn.microsoft.com/en-us/library/windows/desktop/ms646270(v=vs.85).aspx
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct INPUT {
            /// <summary>
            /// Left at zero in WakeupDisplay, which SendInput reads as a mouse input.
            /// </summary>
            public Int32 type;
            public MOUSEINPUT mi;
        }

        /// <summary>
        /// The MOUSEINPUT structure contains information about a simulated mouse event.
        /// See: http://msdn.microsoft.com/en-us/library/windows/desktop/ms646273(v=vs.85).aspx
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct MOUSEINPUT {
            public int dx;
            public int dy;
            public int mouseData;
            public int dwFlags;
            public int time;
            /// <summary>
            /// Kept in the struct so the marshalled layout and Marshal.SizeOf match what SendInput
            /// expects.
            /// </summary>
            private IntPtr dwExtraInfo;
        }

        /// <summary>
        /// Synthesizes keystrokes, mouse motions, and button clicks.
        /// See: http://msdn.microsoft.com/en-us/library/windows/desktop/ms646310(v=vs.85).aspx
        /// </summary>
        [DllImport("user32.dll")]
        public static extern uint SendInput(uint nInputs, INPUT[] pInputs, int cbSize);

        /// <summary>
        /// The FLASHWINFO structure contains information about the flash state.
        /// See: http://msdn.microsoft.com/en-us/library/windows/desktop/ms679348(v=vs.85).aspx
        /// </summary>
        public struct FLASHWINFO {
            public UInt32 cbSize;                      // The size of the structure in bytes. 
            public IntPtr hwnd;                        // A Handle to the Window to be Flashed. The window can be either opened or minimized. 
            public UInt32 dwFlags;                     // The Flash Status. 
            public UInt32 uCount;                      // The number of times to Flash the window. 
            public UInt32 dwTimeout;                   // The rate at which the Window is to be flashed, in milliseconds. If Zero, the function uses the default cursor blink rate. 
        }

        // Note that this code can be inserted directly into your own project.

        // Stop Flashing. The system restores the window to its original stae. 
        public const UInt32 FLASHW_STOP = 0;

        // Flash the window caption. 
        public const UInt32 FLASHW_CAPTION = 1;

        // Flash the taskbar button. 
        public const UInt32 FLASHW_TRAY = 2;

        // Flash both the window caption and taskbar button.
        // This is equivalent to setting the FLASHW_CAPTION | FLASHW_TRAY flags. 
        public const UInt32 FLASHW_ALL = 3;

        // Flash continuously, until the FLASHW_STOP flag is set. 
        public const UInt32 FLASHW_TIMER = 4;

        // Flash continuously until the window comes to the foreground. 
        public const UInt32 FLASHW_TIMERNOFG = 12;

        // Do the Flashing - Note that some required members are not defined in the C# definition of the structure.
        // Therefore, the .cbSize as to be defined explicitly as so:
        //
        //    fInfo.cbSize = Convert.ToUInt32(Marshal.SizeOf(fInfo));  
        [DllImport("user32.dll")]
        private static extern int FlashWindowEx(ref FLASHWINFO pwfi);


        /// <summary>
        /// The TextChanged handlers are attached here in code, after InitializeComponent has
        /// created the fields.
        /// </summary>
        public PicoPicoTimer() {
            InitializeComponent();
            this.numericUpDownHours.TextChanged += new EventHandler(this.NumericUpDownHours_TextChanged);
            this.numericUpDownMinutes.TextChanged += new EventHandler(this.NumericUpDownMinutes_TextChanged);
            this.numericUpDownSeconds.TextChanged += new EventHandler(this.NumericUpDownSeconds_TextChanged);
            // Mono raises a time field's KeyUp on the text box inside it, not on the field; Windows only on the field
            foreach (var field in new[] {numericUpDownHours, numericUpDownMinutes, numericUpDownSeconds})
                foreach (Control part in field.Controls) part.KeyUp += new KeyEventHandler(this.PicoPicoTimer_KeyUp);
        }

        // Code that uses SendInput to generate a relative mouse movement
        // that forces the system to repaint/refresh the display until
        // the monitor powers up
        private void WakeupDisplay() {
            // Moves the cursor 100 units right and then 100 back, so the net position is unchanged
            // while still counting as user input.
            var inp = new INPUT[2];
            inp[0].mi.dx = 100;
            // A 0x0001 value of the structure’s dwFlags member specifies relative data rather than absolute data. 
            inp[0].mi.dwFlags = MOUSEEVENTF_MOVE;
            inp[1].mi.dx = -100;
            inp[1].mi.dwFlags = MOUSEEVENTF_MOVE;
            // cbSize is the size of one INPUT element, not of the whole array.
            SendInput(2, inp, Marshal.SizeOf(inp[0]));
        }


        /// <summary>
        /// Shared by the Start button and the S key. It starts when idle, cancels while running,
        /// and silences the alarm in Buzzer, which does not stop PicoTimer since it has already
        /// stopped itself.
        /// </summary>
        private void SKeyProc() {
            switch (status) {
                case Status.Stop:
                    Start();

                    break;
                case Status.Running:
                    Stop();
                    break;
                case Status.Buzzer:
                    Restore();
                    break;
            }
        }

        //Startボタン
        private void ButtonStart_Click(object sender, EventArgs e) {
            // Routes the click through the same state switch as the S key.
            SKeyProc();
        }

        //Resetボタン
        private void ButtonReset_Click(object sender, EventArgs e) {
            // Clears the three fields only while stopped. In Running or Buzzer the button does
            // nothing.
            switch (status) {
                case Status.Stop:
                    status = Status.Stop;
                    buttonStart.Text = "Start(&S)";
                    numericUpDownHours.Value = 0;
                    numericUpDownMinutes.Value = 0;
                    numericUpDownSeconds.Value = 0;
                    break;
            }
        }

        // サウンドを再生する
        private void PlaySound(String waveFile) {
            // Stops and disposes the previous player so that only one SoundPlayer exists at a
            // time.
            if (player != null) {
                StopSound(player);
            }

            // サウンドを再生する

            player = new System.Media.SoundPlayer(waveFile);
            // PlaySync blocks until the WAV ends, which is why callers run this method on the
            // timer thread or in Task.Run.
            player.PlaySync();
        }

        // 再生中のサウンドを停止する
        private void StopSound(System.Media.SoundPlayer player) {
            // Null-tolerant, so it can be handed the field before any sound has been played.
            if (player != null) {
                player.Stop();
                player.Dispose();
            }
        }

        /// <summary>
        /// The values captured at Start. Restore writes them back so the fields show the original
        /// setting rather than the countdown.
        /// </summary>
        private int hours;
        private int minutes;
        private int seconds;

        /// <summary>
        /// Read and written by both the UI thread and the timer thread. Restore setting it to Stop
        /// is what ends the buzzer loop.
        /// </summary>
        private Status status;
        private PicoTimer picoTimer;
        /// <summary>
        /// Set on each Start and cleared once textBoxSound1's file has played, so the first alarm
        /// round uses sound 1 and later rounds use sound 2.
        /// </summary>
        private bool _bFirst = false;

        private System.Media.SoundPlayer player = null;

        /// <summary>
        /// Filled in SettingLoad once the window handle exists, then reused by every FlashWindowEx
        /// call in the buzzer loop.
        /// </summary>
        private FLASHWINFO fInfo;


        /// <summary>
        /// TimeSpan normalizes over-range fields. For example, 0 h, 90 min and 0 s becomes 1:30:00,
        /// so after the first tick the fields show 1, 29 and 59.
        /// </summary>
        private void Start() {
            hours = (int)numericUpDownHours.Value;
            minutes = (int)numericUpDownMinutes.Value;
            seconds = (int)numericUpDownSeconds.Value;
            TimeSpan time = new TimeSpan(hours, minutes, seconds);
            status = Status.Running;
            buttonStart.Text = "Stop(&S)";
            picoTimer = new PicoTimer();
            _bFirst = true;
            picoTimer.Start(time,
                action: () => {
                    // Invoke runs the update on the UI thread and blocks the timer thread until it
                    // has finished.
                    this.Invoke((MethodInvoker)delegate () {
                        if (status != Status.Running) return; // Stop came first
                        var timeLeft = picoTimer.TimeLeft;
                        numericUpDownHours.Value = timeLeft.Hours;
                        numericUpDownMinutes.Value = timeLeft.Minutes;
                        numericUpDownSeconds.Value = timeLeft.Seconds;
                    });
                },
                endAction: () => {
                    // Runs on the timer thread after the last tick, not on the UI thread, so the
                    // loop below keeps that thread busy until status changes.
                    if (status != Status.Running) return; // Stop came first
                    Monitor.PowerOn();
                    WakeupDisplay();
                    status = Status.Buzzer;

                    // Each round flashes once (uCount is 1), then plays a sound, then sleeps for
                    // SoundDelay ms. Pressing Start or S calls Restore, and the loop exits after
                    // its current sleep.
                    while (status == Status.Buzzer) {
                        FlashWindowEx(ref fInfo);

                        if (checkBoxUseBeep.Checked) {
                            System.Media.SystemSounds.Asterisk.Play();
                        }
                        else {
                            try {
                                // If sound 1 is missing, _bFirst stays true and sound 2 is played
                                // from the first round on.
                                if (_bFirst && File.Exists(textBoxSound1.Text)) {
                                    _bFirst = false;
                                    PlaySound(textBoxSound1.Text);
                                }
                                else {
                                    if (File.Exists(textBoxSound2.Text)) PlaySound(textBoxSound2.Text);
                                }
                            }
                            catch {
                            }
                        }

                        // サウンドが再生終了するまで待機

                        System.Threading.Thread.Sleep((int)numericUpDownSoundDelay.Value);
                    }
                });


            // Waits StartDelay ms on the UI thread, then blanks the monitor. DKeyProcAsync does
            // the same wait on a pool thread instead.
            if (checkBoxDisplayOff.Checked) {
                // STARTボタン押下後一定時間経過してからブランク・スクリーンに遷移させる

                System.Threading.Thread.Sleep((int)numericUpDownStartDelay.Value);
                Monitor.PowerOff();
            }
        }

        /// <summary>
        /// Stopping PicoTimer first, under its lock, prevents a further tick from updating the
        /// fields after Restore.
        /// </summary>
        private void Stop() {
            picoTimer.Stop();
            Restore();
        }

        /// <summary>
        /// Serves both cancelling and silencing the alarm. It puts back the time captured at Start,
        /// so the same duration can be run again.
        /// </summary>
        private void Restore() {
            status = Status.Stop;
            buttonStart.Text = "Start(&S)";
            numericUpDownHours.Value = hours;
            numericUpDownMinutes.Value = minutes;
            numericUpDownSeconds.Value = seconds;
        }

        //時間設定のセット処理
        private void SetTime(int h, int m, int s) {
            numericUpDownHours.Value = h;
            numericUpDownMinutes.Value = m;
            numericUpDownSeconds.Value = s;
        }

        //10分ボタン
        private void Button10min_Click(object sender, EventArgs e) {
            SetTime(0, 10, 0);
        }

        //3分ボタン
        private void Button3min_Click(object sender, EventArgs e) {
            SetTime(0, 3, 0);
        }

        //60分ボタン
        private void Button60min_Click(object sender, EventArgs e) {
            SetTime(1, 0, 0);
        }

        // 指定のミリ秒Sleep
        public async void DelayAsync(int ms) {
            await Task.Delay(ms);
        }


        /// <summary>
        /// async void, so the caller returns immediately. The sleep and the power-off run in
        /// Task.Run, keeping the form responsive during the delay.
        /// </summary>
        private async void DKeyProcAsync() {
            await Task.Run(() => {
                System.Threading.Thread.Sleep((int)numericUpDownStartDelay.Value);

                Monitor.PowerOff();
            });
        }

        //Display Offボタン
        private void ButtonDisplayOff_Click(object sender, EventArgs e) {
            DKeyProcAsync();
        }

        //フォームLoadイベント
        private void PicoPicoTimer_Load(object sender, EventArgs e) {
            SettingLoad();
        }

        /// <summary>
        /// The order matters. The XML is loaded before the controls are set from Instance,
        /// OptionVisible then resizes the window, and fInfo needs Handle, which exists by the time
        /// Load runs.
        /// </summary>
        private void SettingLoad() {
            Properties.Settings.Default.Reload();
            SetTime(0, 10, 0);
            var ver = FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location);
            Text = ver.ProductName;
            labelVer.Text = "v." + ver.FileVersion;

            if (Settings.LoadFromXmlFile()) {
                // A negative coordinate resets both values. For example, (-5, 200) becomes (0, 0),
                // keeping the window's top-left corner at or below and right of the screen origin.
                if (Settings.Instance.PosX < 0 || Settings.Instance.PosY < 0) {
                    Settings.Instance.PosX = 0;
                    Settings.Instance.PosY = 0;
                }

                // Only the position is restored. OptionVisible sets the size afterwards.
                Bounds = new Rectangle(Settings.Instance.PosX, Settings.Instance.PosY,
                    Width, Height);

                checkBoxDisplayOff.Checked = Settings.Instance.StartDisplayOff;

                checkBoxUseBeep.Checked = Settings.Instance.UseBeep;
                checkBoxUseTasktray.Checked = Settings.Instance.UseTaskTray;
                numericUpDownStartDelay.Value = Settings.Instance.StartDelay;
                numericUpDownSoundDelay.Value = Settings.Instance.SoundDelay;
                textBoxSound1.Text = Settings.Instance.SoundF;
                textBoxSound2.Text = Settings.Instance.SoundS;
                // Setting the check box fires CheckBoxTopMost_CheckedChanged, which writes the
                // same value back into Instance.
                TopMost = checkBoxTopMost.Checked = Settings.Instance.TopMost;
            }

            // Runs whether or not a file was loaded, using the default OptionVisible of false when
            // there was none.
            buttonOption.Text = Settings.Instance.OptionVisible ? optionCloseText : optionOpenText;
            OptionVisible();

            try {
                // A missing path is replaced with a placeholder that File.Exists also rejects. The
                // alarm then skips that sound and keeps only the flash.
                if (!File.Exists(textBoxSound1.Text)) textBoxSound1.Text = "(not Found)";
                if (!File.Exists(textBoxSound2.Text)) textBoxSound2.Text = "(not Found)";
            }
            catch {
            }

            notifyIcon1.Icon = this.Icon;
            // The tray icon is shown only while minimized to the tray. PicoPicoTimer_SizeChanged
            // turns it back on.
            if (WindowState != FormWindowState.Minimized) {
                notifyIcon1.Visible = false;
            }

            // FlashWindowEx requires cbSize. FLASHW_ALL with a count of 1 flashes the caption and
            // the taskbar button once per call.
            fInfo.cbSize = Convert.ToUInt32(Marshal.SizeOf(fInfo));
            fInfo.hwnd = this.Handle;
            fInfo.dwFlags = FLASHW_ALL;
            fInfo.uCount = 1;
            fInfo.dwTimeout = 0;
        }

        /// <summary>
        /// S toggles start, stop or silence, and D blanks the display after the start delay. Other
        /// keys are ignored.
        /// </summary>
        private void KeyUpProc(KeyEventArgs e) {
            switch (e.KeyCode) {
                case Keys.S:
                    SKeyProc();
                    break;

                case Keys.D:
                    DKeyProcAsync();
                    break;
            }
        }

        //KeyUp
        private void PicoPicoTimer_KeyUp(object sender, KeyEventArgs e) {
            KeyUpProc(e);
        }

        /// <summary>
        /// Stops S and D from being typed into the field, while KeyUp still reaches
        /// PicoPicoTimer_KeyUp as a shortcut.
        /// </summary>
        private void NumericUpDownHours_KeyDown(object sender, KeyEventArgs e) {
            if (e.KeyCode == Keys.D || e.KeyCode == Keys.S) {
                e.SuppressKeyPress = true;
            }
        }

        private void NumericUpDownMinutes_KeyDown(object sender, KeyEventArgs e) {
            if (e.KeyCode == Keys.D || e.KeyCode == Keys.S) {
                e.SuppressKeyPress = true;
            }
        }

        private void NumericUpDownSeconds_KeyDown(object sender, KeyEventArgs e) {
            if (e.KeyCode == Keys.D || e.KeyCode == Keys.S) {
                e.SuppressKeyPress = true;
            }
        }


        /// <summary>
        /// Opens the file picker at the current file, or at the system notify sound if there is
        /// none, and marks the result "(not Found)" when it does not exist.
        /// </summary>
        private void ButtonSound1_Click(object sender, EventArgs e) {
            textBoxSound1.Text = GetSoundFileName(textBoxSound1.Text, "C:\\Windows\\Media\\notify.wav");
            try {
                if (!File.Exists(textBoxSound1.Text)) textBoxSound1.Text = "(not Found)";
            }
            catch {
            }
        }

        private void ButtonSound2_Click(object sender, EventArgs e) {
            textBoxSound2.Text = GetSoundFileName(textBoxSound2.Text, "C:\\Windows\\Media\\Windows Exclamation.wav");
            try {
                if (!File.Exists(textBoxSound2.Text)) textBoxSound2.Text = "(not Found)";
            }
            catch {
            }
        }

        //サウンドファイル選択のダイアログ
        private string GetSoundFileName(string str, string soundname) {
            // When the dialog is cancelled, the incoming text is returned unchanged.
            string fn = str;

            using (OpenFileDialog dialog = new OpenFileDialog()) {
                // Falls back to the given default path when the current text is not an existing
                // file, for example "(not Found)".
                dialog.FileName = File.Exists(str) ? str : soundname;
                //上のFileName属性には、デフォルトで表示されるファイル名を指定する
                dialog.InitialDirectory = Path.GetDirectoryName(dialog.FileName);

                dialog.Filter = "WAVEファイル(*.wav)|*.wav|すべてのファイル(*.*)|*.*";
                dialog.FilterIndex = 1;
                dialog.Title = "音声ファイルを選択してください";
                dialog.RestoreDirectory = true;
                dialog.CheckFileExists = true;
                dialog.CheckPathExists = true;

                if (dialog.ShowDialog(this) == DialogResult.OK) {
                    fn = dialog.FileName; //ファイル名をセットする
                }
            }

            return fn;
        }

        //useBeepのチェック状態が変わったとき。
        private void CheckBoxUseBeep_CheckedChanged(object sender, EventArgs e) {
            // Beep mode ignores the WAV paths, so their inputs are disabled while it is checked.
            textBoxSound1.Enabled = !checkBoxUseBeep.Checked;
            textBoxSound2.Enabled = !checkBoxUseBeep.Checked;
            buttonSound1.Enabled = !checkBoxUseBeep.Checked;
            buttonSound2.Enabled = !checkBoxUseBeep.Checked;
        }


        //Save Setting
        private void SettingSave() {
            // RestoreBounds gives the normal-state position when the window is minimized or
            // maximized, so the saved coordinates stay usable on the next Load.
            if (WindowState == FormWindowState.Normal) {
                Settings.Instance.PosX = Bounds.X;
                Settings.Instance.PosY = Bounds.Y;
            }
            else {
                Settings.Instance.PosX = RestoreBounds.X;
                Settings.Instance.PosY = RestoreBounds.Y;
            }

            Settings.Instance.StartDisplayOff = checkBoxDisplayOff.Checked;

            Settings.Instance.UseBeep = checkBoxUseBeep.Checked;
            Settings.Instance.UseTaskTray = checkBoxUseTasktray.Checked;
            Settings.Instance.StartDelay = (int)numericUpDownStartDelay.Value;
            Settings.Instance.SoundDelay = (int)numericUpDownSoundDelay.Value;
            Settings.Instance.SoundF = textBoxSound1.Text;
            Settings.Instance.SoundS = textBoxSound2.Text;
            Settings.Instance.TopMost = checkBoxTopMost.Checked;

            // A false result, such as a declined directory prompt, is not reported further.
            Settings.SaveToXmlFile();
        }

        /// <summary>
        /// Hides the tray icon and saves the settings before the form closes.
        /// </summary>
        private void PicoPicoTimer_FormClosing(object sender, FormClosingEventArgs e) {
            notifyIcon1.Visible = false;
            if (notifyIcon1.Visible) {
                e.Cancel = true;
                Hide();
                return;
            }

            SettingSave();
        }

        /// <summary>
        /// Brings the window back from the tray: shows it, un-minimizes it, activates it, and moves
        /// it from the tray back to the taskbar.
        /// </summary>
        private void NotifyIcon1_DoubleClick(object sender, EventArgs e) {
            Visible = true;
            Show();
            if (WindowState == FormWindowState.Minimized) WindowState = FormWindowState.Normal;
            Activate();

            notifyIcon1.Visible = false;
            ShowInTaskbar = true;
        }

        /// <summary>
        /// Only acts when the tray option is checked. Minimizing then hides the form and shows only
        /// the tray icon.
        /// </summary>
        private void PicoPicoTimer_SizeChanged(object sender, EventArgs e) {
            if (checkBoxUseTasktray.Checked && WindowState == FormWindowState.Minimized) {
                notifyIcon1.Visible = true;
                ShowInTaskbar = false;
                this.Update();
                this.Hide();
            }
        }

        //Play Async
        private async void SoundPlayAsync(string sound1, string sound2, int delaytime) {
            // Plays sound 1 once, waits delaytime ms, then plays sound 2 once, with no looping. It
            // runs in Task.Run because PlaySound blocks, and it skips any missing file.
            await Task.Run(() => {
                try {
                    if (File.Exists(sound1)) {
                        PlaySound(sound1);
                    }

                    System.Threading.Thread.Sleep(delaytime);
                    if (File.Exists(sound2)) {
                        PlaySound(sound2);
                    }
                }
                catch {
                }
            });
        }

        /// <summary>
        /// Beep mode plays the system asterisk sound once. Otherwise both WAV files play in the
        /// background with the configured delay between them.
        /// </summary>
        private void ButtonSoundTest_Click(object sender, EventArgs e) {
            if (checkBoxUseBeep.Checked) {
                System.Media.SystemSounds.Asterisk.Play();
            }
            else {
                SoundPlayAsync(textBoxSound1.Text, textBoxSound2.Text, (int)numericUpDownSoundDelay.Value);
            }

            buttonSoundTest.Text = "Sound Test";
        }

        /// <summary>
        /// Switches between two fixed window sizes. The larger one makes room for groupBoxOption
        /// and the version label.
        /// </summary>
        private void OptionVisible() {
            if (Settings.Instance.OptionVisible) {
                buttonOption.Text = optionCloseText;
                Width = 320;
                Height = 352;
                groupBoxOption.Visible = true;
                labelVer.Visible = true;
            }
            else {
                buttonOption.Text = optionOpenText;
                Width = 286;
                Height = 160;
                groupBoxOption.Visible = false;
                labelVer.Visible = false;
            }
        }

        /// <summary>
        /// The toggled value is saved with the other settings on close.
        /// </summary>
        private void ButtonOption_Click(object sender, EventArgs e) {
            Settings.Instance.OptionVisible = !Settings.Instance.OptionVisible;
            OptionVisible();
        }


        /// <summary>
        /// Selects as many characters as Value has digits. For example, a value of 120 selects 3
        /// characters, so typing replaces the whole number.
        /// </summary>
        private void NumericUpDown_SelectAll(NumericUpDown numericUpDown) {
            if (numericUpDown != null) {
                int keta = numericUpDown.Value.ToString().Length;
                numericUpDown.Select(0, keta);
            }
        }

        /// <summary>
        /// Applies the choice to the form at once and records it in Instance.
        /// </summary>
        private void CheckBoxTopMost_CheckedChanged(object sender, EventArgs e) {
            TopMost = Settings.Instance.TopMost = checkBoxTopMost.Checked;
        }

        /// <summary>
        /// Entering a time field selects its number so a new value can be typed over it.
        /// </summary>
        private void NumericUpDownHours_Enter(object sender, EventArgs e) {
            NumericUpDown_SelectAll(numericUpDownHours);
        }

        private void NumericUpDownMinutes_Enter(object sender, EventArgs e) {
            NumericUpDown_SelectAll(numericUpDownMinutes);
        }

        private void NumericUpDownSeconds_Enter(object sender, EventArgs e) {
            NumericUpDown_SelectAll(numericUpDownSeconds);
        }

        /// <summary>
        /// When every digit is deleted, the text is reset to "0" and selected, so the next digit
        /// typed replaces it instead of leaving the field blank.
        /// </summary>
        private void NumericUpDownHours_TextChanged(object sender, EventArgs e) {
            if (numericUpDownHours.Text == "") {
                numericUpDownHours.Text = "0";
                NumericUpDown_SelectAll(numericUpDownHours);
            }
        }

        private void NumericUpDownMinutes_TextChanged(object sender, EventArgs e) {
            if (numericUpDownMinutes.Text == "") {
                numericUpDownMinutes.Text = "0";
                NumericUpDown_SelectAll(numericUpDownMinutes);
            }
        }

        private void NumericUpDownSeconds_TextChanged(object sender, EventArgs e) {
            if (numericUpDownSeconds.Text == "") {
                numericUpDownSeconds.Text = "0";
                NumericUpDown_SelectAll(numericUpDownSeconds);
            }
        }
    }
}
