/*
 * Shows a borderless splash screen that fades out when asked to. A watchdog armed when the form is
 * shown starts the fade by itself after ten seconds. Append adds a dot to the loading text from
 * any thread, and StartTimerToDestruction starts the fade, which disposes the form at zero
 * opacity.
 */
using System;
using System.Windows.Forms;

namespace WireScan
{
    public partial class SplashForm : Form
    {
        private Timer _timer = new Timer();
        private Timer _watchDog = new Timer();

        public SplashForm(bool useTouchMode)
        {
            InitializeComponent();
            _lblTouch.Visible = useTouchMode;
            _timer.Enabled = false;
            _timer.Interval = 50;
            _timer.Tick += OnTimerTick;            

            _watchDog.Interval = 10000;
            _watchDog.Tick += _watchDog_Tick;
        }

        void _watchDog_Tick(object sender, EventArgs e)
        {
            _watchDog.Enabled = false;
            // BeginInvoke posts the start so that it runs after this tick handler returns.
            BeginInvoke(new MethodInvoker(delegate {StartTimerToDestruction();}));
        }

        void OnTimerTick(object sender, EventArgs e)
        {
            this.Opacity -= 0.1;
            // Opacity stops at zero, so the 0.1 steps at 50 ms reach zero in about half a second.
            if (Opacity == 0)
            {
                _timer.Dispose();
                Dispose();
            }
        }

        public void Append()
        {
            if (IsHandleCreated)
            {
                try
                {
                    Invoke(new MethodInvoker(delegate {
                        _lblTitle.Refresh();
                        _lblLoading.Text += " .";
                        _lblLoading.Refresh();
                    }));
                }
                catch {}
            }
        }

        public void StartTimerToDestruction()
        {
            _watchDog.Enabled = false;
            _timer.Start();
        }

        private void OnShown(object sender, EventArgs e)
        {
            if (!_timer.Enabled && !IsDisposed)
                _watchDog.Enabled = true;
        }
    }
}
