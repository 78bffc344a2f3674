/*
 * Shows the live input level of a DirectSound capture device as two gradient bars, one per stereo
 * channel. Start opens a small looping 16-bit stereo capture buffer and a low-priority worker
 * thread. The worker averages the newest frames and animates each bar toward the new level in
 * small steps, marshalling the writes to the UI thread. Stop must end the worker before the buffer
 * is disposed. Changing the device, the delays or the orientation goes through properties that
 * stop, restart or relayout as needed.
 */
using System;
using System.Threading;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using System.Collections.Specialized;

using Microsoft.DirectX.DirectSound;

using User.Windows.Forms;

namespace User.DirectX.DirectSound {
	public class VolumeMeter : System.Windows.Forms.UserControl  {
		#region class methods and vars
		/// <summary>
		/// Raised on the worker thread, not the UI thread, once per sample whose level differs from
		/// what the bars show.
		/// </summary>
		public delegate void VolumeChangedEventHandler(VolumeChangedEventArgs vcea);
		public event VolumeChangedEventHandler VolumeChanged;

		private const int SAMPLES = 8;
		/// <summary>
		/// Shape of the array Read returns: [frame, channel, 1], so samples.GetValue(i, c, 0) is
		/// frame i of channel c.
		/// </summary>
		private static int[] SAMPLE_FORMAT_ARRAY = {SAMPLES, 2, 1};
		/// <summary>
		/// Enumerated once at type initialisation and shared by every instance, so devices added
		/// later are not seen.
		/// </summary>
		private static CaptureDevicesCollection audioDevices = new CaptureDevicesCollection();
		private static StringCollection deviceNames = new StringCollection();

		/// <summary>
		/// Names are added in enumeration order, so a position in deviceNames is also a valid index
		/// into audioDevices.
		/// </summary>
		static VolumeMeter() 
		{
			for (int i = 0; i < audioDevices.Count; ++i)
				deviceNames.Add(audioDevices[i].Description);
		}
		#endregion

		private string deviceName = "(none)";
		/// <summary>
		/// Index into audioDevices of the device to open; -1 means none, and Start then does
		/// nothing.
		/// </summary>
		private int deviceIndex = -1;
		private int sampleDelay = 100;
		private int frameDelay = 10;
		private bool autoStart = true;

		private CaptureBuffer buffer;
		private Thread liveVolumeThread;	
		private User.Windows.Forms.ProgressBarGradient progressBar2;
		private User.Windows.Forms.ProgressBarGradient progressBar1;
		private System.Windows.Forms.ToolTip toolTip1;
		private System.ComponentModel.IContainer components;

		public VolumeMeter() {
			InitializeComponent();

			// 32768 is the magnitude of short.MinValue, the largest absolute average a 16-bit
			// sample can produce.
			progressBar1.MaximumValue = short.MaxValue + 1;
			progressBar2.MaximumValue = progressBar1.MaximumValue;
		}

		protected override void Dispose(bool disposing) {
			if (disposing) {
                if (components != null) {
                    components.Dispose();
                }
            }

			// Runs whether or not disposing is true, so the capture thread and buffer are released
			// in both cases.
			Stop();
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			this.progressBar2 = new User.Windows.Forms.ProgressBarGradient();
			this.progressBar1 = new User.Windows.Forms.ProgressBarGradient();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.SuspendLayout();
			// 
			// progressBar2
			// 
			this.progressBar2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.progressBar2.Location = new System.Drawing.Point(4, 3);
			this.progressBar2.MaximumColor = System.Drawing.Color.Crimson;
			this.progressBar2.MaximumValue = 128;
			this.progressBar2.MidColor = System.Drawing.Color.Gold;
			this.progressBar2.MidColorPosition = 0.4F;
			this.progressBar2.MinimumColor = System.Drawing.Color.Lime;
			this.progressBar2.MinimumValue = 0;
			this.progressBar2.MouseInteractive = false;
			this.progressBar2.Name = "progressBar2";
			this.progressBar2.Orientation = System.Windows.Forms.Orientation.Horizontal;
			this.progressBar2.ShowMidColor = true;
			this.progressBar2.Size = new System.Drawing.Size(90, 20);
			this.progressBar2.TabIndex = 2;
			this.toolTip1.SetToolTip(this.progressBar2, "Rechter Kanal");
			this.progressBar2.Value = 128;
			// 
			// progressBar1
			// 
			this.progressBar1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.progressBar1.Location = new System.Drawing.Point(99, 3);
			this.progressBar1.MaximumColor = System.Drawing.Color.Crimson;
			this.progressBar1.MaximumValue = 128;
			this.progressBar1.MidColor = System.Drawing.Color.Gold;
			this.progressBar1.MidColorPosition = 0.4F;
			this.progressBar1.MinimumColor = System.Drawing.Color.Lime;
			this.progressBar1.MinimumValue = 0;
			this.progressBar1.MouseInteractive = false;
			this.progressBar1.Name = "progressBar1";
			this.progressBar1.Orientation = System.Windows.Forms.Orientation.Horizontal;
			this.progressBar1.ShowMidColor = true;
			this.progressBar1.Size = new System.Drawing.Size(90, 20);
			this.progressBar1.TabIndex = 3;
			this.toolTip1.SetToolTip(this.progressBar1, "Linker Kanal");
			this.progressBar1.Value = 128;
			// 
			// VolumeMeter
			// 
			this.BackColor = System.Drawing.Color.Transparent;
			this.Controls.Add(this.progressBar1);
			this.Controls.Add(this.progressBar2);
			this.Name = "VolumeMeter";
			this.Padding = new System.Windows.Forms.Padding(8);
			this.Size = new System.Drawing.Size(194, 27);
			this.Load += new System.EventHandler(this.VolumeMeter_Load);
			this.ResumeLayout(false);

		}
		#endregion

		#region UI
		protected override void OnResize(System.EventArgs e) 
		{
			base.OnResize(e);
			// Horizontal layout keeps the designer positions; only vertical bars are docked and
			// sized here.
			if (progressBar1.Orientation == Orientation.Horizontal)
				return;

			SuspendLayout();

			progressBar1.Dock = DockStyle.Left;
			// Each bar takes half the client width less 10 pixels, e.g. 194 wide gives 97 - 10 =
			// 87.
			progressBar1.Width = ClientRectangle.Width / 2 - 8 - 2;

			progressBar2.Dock = DockStyle.Right;
			progressBar2.Width = progressBar1.Width;

			progressBar1.Height = ClientRectangle.Height;
			progressBar2.Height = progressBar1.Height;

			ResumeLayout(true);
		}
		#endregion

		// properties:

		#region AutoStart

		/// <summary>
		/// when a selected capture device is changed, we auto-start the capture process
		/// </summary>
		[Browsable(true)]
		[EditorBrowsable(EditorBrowsableState.Always), Category("Behavior"), Bindable(BindableSupport.Yes)]
		[RefreshProperties(RefreshProperties.All)]
		public bool AutoStart {
			get {
				return autoStart;
			}
			set {
				autoStart = value;
			}
		}
		#endregion

		#region DeviceNames
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public IList DeviceNames {
			get {
				return deviceNames;
			}
		}
		#endregion

		#region SelectedDeviceIndex

		/// <summary>
		/// index of the selected capture device
		/// </summary>
		[Browsable(true)]
		[EditorBrowsable(EditorBrowsableState.Always), Category("Behavior"), Bindable(BindableSupport.Yes)]
		public int SelectedDeviceIndex {
			get {
				// Returns the position of the current name, not the stored deviceIndex field.
				return deviceNames.IndexOf(deviceName);
			}
			set {
				// Setting the same index again neither stops nor restarts capture.
				if (deviceIndex != value) {

					Stop();

					// An out-of-range value still stops capture and clears the selection instead
					// of throwing.
					if (value < 0 || value >= deviceNames.Count) {
						deviceIndex = -1;
						deviceName = "(none)";
					} else {
						deviceIndex = value;
						deviceName = deviceNames[deviceIndex];
						if (autoStart)
							Start();
					} 
				}
			}
		}
		#endregion

		#region VisualizerOn

		/// <summary>
		/// visualize device on or off
		/// </summary>
		/// <remarks>the update thread runs with Priority = ThreadPriority.Lowest.</remarks>
		[Browsable(true)]
		[EditorBrowsable(EditorBrowsableState.Always), Category("Behavior"), Bindable(BindableSupport.Yes)]
		public bool VisualizerOn {
			get {
				// True only while a worker exists; turning it on with no device selected leaves it
				// false.
				return (liveVolumeThread != null);
			}
			set {
				if (value != VisualizerOn) {
					if (value) {
						Start();
					} else
						Stop();
				}
			}
		}
		#endregion

		#region public methods
		#region Start
		/// <summary>
		/// start visualization and thread
		/// </summary>
		public void Start() {
			// Ensures only one buffer and one worker exist at a time.
			Stop();
			if (deviceIndex != -1) {
				Capture capture = new Capture(audioDevices[deviceIndex].DriverGuid);

				CaptureBufferDescription desc = new CaptureBufferDescription();
				WaveFormat format = new WaveFormat();
				format.BitsPerSample = 16;
				format.SamplesPerSecond = 44100;
				format.Channels = 2;
				// 2 channels * 16 bits / 8 = 4 bytes per frame; average rate is 4 * 44100 = 176400
				// bytes per second.
				format.BlockAlign = (short)(format.Channels * format.BitsPerSample / 8);
				format.AverageBytesPerSecond = format.BlockAlign * format.SamplesPerSecond;
				format.FormatTag = WaveFormatTag.Pcm;
				desc.Format = format;
				// 8 frames * 4 bytes = 32 bytes, so a read from the write cursor holds the eight
				// most recent stereo frames.
				desc.BufferBytes = SAMPLES * format.BlockAlign;

				buffer = new CaptureBuffer(desc, capture);
				// Looping capture keeps overwriting the small buffer, so it never fills up and
				// stops.
				buffer.Start(true);

				liveVolumeThread = new Thread(new ThreadStart(updateProgress));
				liveVolumeThread.Priority = ThreadPriority.Lowest;
				liveVolumeThread.Start();
			}
		}
		#endregion

		#region Stop
		/// <summary>
		/// stop visualization and thread
		/// </summary>
		public void Stop() {
			if (liveVolumeThread != null) {
				// The worker is stopped and joined first so it no longer reads the buffer when the
				// buffer is disposed below.
				liveVolumeThread.Abort();
				liveVolumeThread.Join();
				liveVolumeThread = null;
			}		
			if (buffer != null) {
				if (buffer.Capturing)
					buffer.Stop();
				buffer.Dispose();
				buffer = null;
			}
		}
		#endregion
		#endregion

		#region thread methods
		#region SampleDelay

		/// <summary>
		/// msec delay between each sample(frame) input from an audio device
		/// </summary>
		public int SampleDelay {
			get {
				return sampleDelay;
			}
			set {
				// Lowering the sample delay also pulls the frame delay down, keeping frameDelay <=
				// sampleDelay.
				sampleDelay = Math.Max(0, value);
				if (frameDelay > sampleDelay)
					frameDelay = sampleDelay;
			}
		}
		#endregion

		#region FrameDelay

		/// <summary>
		/// msec delay between each frame
		/// </summary>
		public int FrameDelay {
			get {
				return frameDelay;
			}
			set {
				// Clamped to 0..sampleDelay, so one frame's step is never larger than the whole
				// change to the target.
				frameDelay = Math.Max(0, Math.Min(sampleDelay, value));
			}
		}
		#endregion

		#region Gradient Control
		#region BorderStyle

		/// <summary>
		/// border style for both meters
		/// </summary>		
		[Browsable(true)]
		[EditorBrowsable(EditorBrowsableState.Always), Category("Appearance"), Bindable(BindableSupport.Yes)]
		public BorderStyle BorderStyle {
			get {
				return progressBar1.BorderStyle;
			}
			set {
				progressBar1.BorderStyle = value;
				progressBar2.BorderStyle = value;
			}
		}

		#endregion

		#region SelectedDeviceName

		/// <summary>
		/// get or set the name of the selected device
		/// </summary>
		[Browsable(true)]
		[EditorBrowsable(EditorBrowsableState.Always), Category("Appearance"), Bindable(BindableSupport.Yes)]
		public string SelectedDeviceName {
			get {
				return deviceName;
			}
			set {
				// An unknown name gives IndexOf -1, which clears the selection through
				// SelectedDeviceIndex.
				SelectedDeviceIndex = deviceNames.IndexOf(value);
			}
		}
		#endregion

		#region Orientation
		/// <summary>
		/// orientation of both meters
		/// </summary>
		[Browsable(true)]
		[Category("Appearance"), Bindable(BindableSupport.Yes)]
		public Orientation Orientation {
			get {
				return progressBar1.Orientation;
			}
			set {
				SuspendLayout();
				progressBar1.Orientation = value;
				progressBar2.Orientation = value;
				ResumeLayout();

				// Reapplies the docked layout when switching to vertical.
				OnResize(null);
			}
		}
		#endregion
		#endregion

		#region Thread Update
		private void updateProgress() {
			while (true)
			{
				// The delays are copied once per sample so a property change mid-animation does
				// not alter the step in use.
				int currFrameDelay = frameDelay;
				int currSampleDelay = sampleDelay;

				Array samples = buffer.Read(0, typeof(short), LockFlag.FromWriteCursor, SAMPLE_FORMAT_ARRAY);
				int left = 0, right = 0;
				int i;
				for (i = 0; i < SAMPLES; ++i) {
					left += (short) samples.GetValue(i, 0, 0); // left
					right += (short) samples.GetValue(i, 1, 0); // right
				}
				// Signed samples are summed before the absolute value is taken, e.g. a left sum of
				// -800 gives -800 / 8 = -100, then 100.
				left = Math.Abs(left / SAMPLES);
				right = Math.Abs(right / SAMPLES);
			
				double deltaLeft = left - progressBar1.Value;
				double deltaRight = right - progressBar2.Value;

				double currLeft = progressBar1.Value;
				double currRight = progressBar2.Value;

				// The change is spread over sampleDelay / frameDelay frames: from 0 to 1000 with
				// delays 100 and 10 each frame moves 1000 / 100 * 10 = 100.
				double frameDeltaLeft = (deltaLeft / currSampleDelay) * currFrameDelay;
				// Tiny steps are raised to 0.01 in the direction of change; a zero delta keeps
				// step 0 because Math.Sign gives 0.
				if (Math.Abs(frameDeltaLeft) < .01)
					frameDeltaLeft = Math.Sign(deltaLeft) * .01;
				double leftStep = Math.Abs(frameDeltaLeft);

				double frameDeltaRight = (deltaRight / currSampleDelay) * currFrameDelay;
				if (Math.Abs(frameDeltaRight) < .01)
					frameDeltaRight = Math.Sign(deltaRight) * .01;
				double rightStep = Math.Abs(frameDeltaRight);

				// When both bars already show the new level, the event and the animation are
				// skipped for this sample.
				if (progressBar1.Value == left && progressBar2.Value == right) {
					Thread.Sleep(currSampleDelay);
					continue;
				}

				if (VolumeChanged != null)
					VolumeChanged(new VolumeChangedEventArgs(progressBar1.Value, progressBar2.Value, left, right));
				do {
					// The bars are set on the control's own thread, once it has a window.
					MethodInvoker setBars = delegate {
						if (progressBar1.Value != left) {
							if (leftStep < Math.Abs(left - progressBar1.Value)) {
								// The position accumulates as a double so fractional steps add up
								// before rounding to the bar's int value.
								currLeft += frameDeltaLeft;
								progressBar1.Value = (int)Math.Round(currLeft);
							} else 
								progressBar1.Value = left;
						}
						if (progressBar2.Value != right) {
							if (rightStep < Math.Abs(right - progressBar2.Value)) {
								currRight += frameDeltaRight;
								progressBar2.Value = (int)Math.Round(currRight);
							} else
								progressBar2.Value = right;
						}
					};
					if (InvokeRequired) Invoke(setBars); else setBars();
					Thread.Sleep(currFrameDelay);
				} while (progressBar1.Value != left || progressBar2.Value != right);

			}
		}
		#endregion
		#endregion

		private void VolumeMeter_Load(object sender, System.EventArgs e) {
		}
	}

	/// <summary>
	/// Carries the bar values before and after one level change, as raised by VolumeChanged.
	/// </summary>
	public class VolumeChangedEventArgs : EventArgs {
		public VolumeChangedEventArgs(int oldLeft, int oldRight, int newLeft, int newRight) {
			this.oldLeft = oldLeft;
			this.oldRight = oldRight;
			this.newLeft = newLeft;
			this.newRight = newRight;
		}

		public int OldLeft {
			get {
				return oldLeft;
			}
		}
		public int OldRight {
			get {
				return oldRight;
			}
		}
		public int NewLeft {
			get {
				return newLeft;
			}
		}
		public int NewRight {
			get {
				return newRight;
			}
		}
		/// <summary>
		/// Positive when the level rises, e.g. old 200 and new 500 give 300.
		/// </summary>
		public int DeltaLeft {
			get {
				return newLeft - oldLeft;
			}
		}
		public int DeltaRight {
			get {
				return newRight - oldRight;
			}
		}

		private int 
			oldLeft,
			oldRight,
			newLeft,
			newRight;
	}

}
