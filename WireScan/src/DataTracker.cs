/*
 * Shows a scrolling trace of raw traffic on a Connection: each sent or received buffer becomes one
 * text line prefixed with S or R. The lines are kept in a queue of at most 200. The queue is
 * filled under a lock from whichever thread raises the event, and each addition posts a refresh
 * that redraws the whole box on the UI thread.
 */
namespace WireScan
{
    using Talrenix.Communications;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public class DataTracker : UserControl
    {
        private IContainer components;
        private TextBox _textBox;
        private Queue<string> _mem = new Queue<string>();

        public DataTracker(Connection c)
        {
            this.InitializeComponent();
            c.RawDataReceived += new TypedEventHandler<BufferEventArgs>(this.OnDataReceived);
            c.RawDataSent += new TypedEventHandler<BufferEventArgs>(this.OnDataSent);
            // Unsubscribes when the handle goes away; the new delegates equal the subscribed ones
            // by target and method, so -= removes them.
            base.HandleDestroyed += delegate(object e, EventArgs f)
            {
                c.RawDataReceived -= new TypedEventHandler<BufferEventArgs>(this.OnDataReceived);
                c.RawDataSent -= new TypedEventHandler<BufferEventArgs>(this.OnDataSent);
            };
        }

        private void OnDataSent(object sender, BufferEventArgs e)
        {
            this.AddLine("S  " + CommOps.GetString(e.Bytes, e.Offset, e.Count));
        }

        private void OnDataReceived(object sender, BufferEventArgs e)
        {
            this.AddLine("R  " + CommOps.GetString(e.Bytes, e.Offset, e.Count));
        }

        private void AddLine(string s)
        {
            lock (this._mem)
            {
                this._mem.Enqueue(s);
                // Dequeuing after the 201st line keeps only the newest 200.
                if (this._mem.Count > 200)
                {
                    this._mem.Dequeue();
                }
            }
            // BeginInvoke needs a window handle; lines added before one exists stay queued and
            // appear on the next refresh.
            if (!base.IsHandleCreated)
            {
                return;
            }
            base.BeginInvoke(new EventHandler(delegate(object c, EventArgs e)
            {
                string[] lines;
                lock (this._mem)
                {
                    // Copies the queue under the lock so the text box is set outside it.
                    lines = this._mem.ToArray();
                }
                this._textBox.Lines = lines;
                this._textBox.SelectionStart = this._textBox.Text.Length;
                this._textBox.ScrollToCaret();
            }));
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this._textBox = new TextBox();
            base.SuspendLayout();
            this._textBox.Dock = DockStyle.Fill;
            this._textBox.Font = new System.Drawing.Font("Lucida Console", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this._textBox.Location = new Point(0, 0);
            this._textBox.Multiline = true;
            this._textBox.Name = "_textBox";
            this._textBox.ScrollBars = ScrollBars.Both;
            this._textBox.Size = new Size(0x124, 0x159);
            this._textBox.TabIndex = 0;
            this._textBox.WordWrap = false;
            base.AutoScaleDimensions = new SizeF(96f, 96f);
            base.AutoScaleMode = AutoScaleMode.Dpi;
            base.Controls.Add(this._textBox);
            base.Name = "DataTracker";
            base.Size = new Size(0x124, 0x159);
            base.ResumeLayout(false);
            base.PerformLayout();
        }
    }
}
