using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Zalvatec.Tests
{
	/// <summary>
	/// Runs every test on one UI thread, drives the main window as a user does (menu items,
	/// toolbar buttons, mouse on the map) and answers the modal dialogs it opens.
	/// </summary>
	public class Ui : IDisposable
	{
		static readonly BlockingCollection<Action> work = new BlockingCollection<Action>();
		static Ui()
		{
			// Mono's file dialog starts in the desktop folder when it knows no other.
			Directory.CreateDirectory(Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory));
			Thread t = new Thread(() => { foreach (Action a in work.GetConsumingEnumerable()) a(); });
			t.IsBackground = true;
			t.SetApartmentState(ApartmentState.STA);
			t.Start();
		}

		/// <summary>Runs a test body on the UI thread with a fresh main window.</summary>
		public static void Run(Action<Ui> body)
		{
			Exception error = null;
			ManualResetEvent done = new ManualResetEvent(false);
			work.Add(() =>
			{
				Ui ui = null;
				failure = null;
				try { ui = new Ui(); body(ui); }
				catch (Exception e) { error = e; }
				finally { try { if (ui != null) ui.Dispose(); } catch (Exception e) { if (error == null) error = e; } done.Set(); }
			});
			if (!done.WaitOne(120000)) throw new TimeoutException("The test did not end: " + failure);
			// A dialog that could not be answered is most often why the test failed.
			if (failure != null) error = new Exception(failure + (error != null ? "\n" + error.Message : ""), error);
			if (error != null) throw new Exception(error.Message, error);
		}

		// The first dialog that could not be answered, or an error in an answer.
		static string failure;
		public frmMain Main;
		public readonly List<string> Messages = new List<string>();
		readonly Queue<Action<Form>> answers = new Queue<Action<Form>>();
		readonly System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
		readonly HashSet<Form> answered = new HashSet<Form>();
		public readonly string Dir;

		Ui()
		{
			// A clean state: the program keeps campaign and lists in static fields.
			frmMain.campaign = null;
			frmMain.mainMap = null;
			frmMain.colUnits = new List<Unit>();
			frmMain.colRangeCircles = new List<Circle>();
			frmMain.colColorShceme = new List<ColorScheme>();
			frmMain.colAttributes = new List<Attribute>();
			frmMain.currentUnit = null;
			frmMain.currentArea = null;
			frmMain.currentLabel = null;
			frmMain.currentLine = null;
			frmMain.currentWaypoint = null;
			frmMain.simulatorRunning = false;
			Dir = Path.Combine(Path.GetTempPath(), "zalvatec-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(Dir);
			timer.Interval = 50;
			timer.Tick += delegate { AnswerDialog(); };
			timer.Start();
			Main = new frmMain();
			Main.Show();
			Pump();
		}

		public void Dispose()
		{
			timer.Stop();
			foreach (Form f in new List<Form>(OpenForms())) if (f != Main) f.Dispose();
			Main.Dispose();
			Pump();
			if (frmMain.campaign != null && frmMain.campaign.shortName != "")
			{
				string dir = Path.Combine(Path.Combine(frmMain.campaignPath, "campaigns"), frmMain.campaign.shortName);
				if (Directory.Exists(dir)) Directory.Delete(dir, true);
				string campaigns = Path.GetDirectoryName(dir);
				if (Directory.Exists(campaigns) && Directory.GetFileSystemEntries(campaigns).Length == 0) Directory.Delete(campaigns);
			}
			Directory.Delete(Dir, true);
		}

		static List<Form> OpenForms()
		{
			List<Form> forms = new List<Form>();
			foreach (Form f in Application.OpenForms) forms.Add(f);
			return forms;
		}

		/// <summary>The next modal dialog (or message box) that opens is handed to answer.</summary>
		public void Answer(Action<Form> answer) { answers.Enqueue(answer); }

		/// <summary>Answers the next message box by the button with this text.</summary>
		public void AnswerMessage(string button) { Answer(f => Click(f, button)); }

		void AnswerDialog()
		{
			foreach (Form f in OpenForms())
			{
				// After a failure every dialog is closed, so the test can end and report it.
				if (failure != null && f != Main && f.Visible && f.Modal) { f.DialogResult = DialogResult.Cancel; return; }
				if (f == Main || !f.Visible || !f.Modal || answered.Contains(f)) continue;
				answered.Add(f);
				if (f.GetType().Name == "MessageBoxForm") Messages.Add(MessageText(f));
				Action<Form> answer = answers.Count > 0 ? answers.Dequeue() : null;
				f.BeginInvoke((Action)(() =>
				{
					try
					{
						if (answer == null) throw new InvalidOperationException("Unexpected dialog " + f.GetType().Name + ": " + MessageText(f) + " " + f.Text);
						answer(f);
					}
					catch (Exception e)
					{
						if (failure == null) failure = e.ToString();
						f.DialogResult = DialogResult.Cancel;
					}
				}));
				// The handled form may be shown again later (the program reuses its dialogs).
				f.VisibleChanged += (s, e) => { if (!f.Visible) answered.Remove(f); };
				return;
			}
		}

		/// <summary>Answers the next file dialog with these files, typed in and opened; several
		/// files are in one folder, named in quotes.</summary>
		public void AnswerFile(params string[] files)
		{
			Answer(f =>
			{
				object dialog = Get<object>(f, "owner");
				if (files.Length > 1)
				{
					Get<ComboBox>(dialog, "fileNameComboBox").Text = Path.GetDirectoryName(files[0]);
					Get<Button>(dialog, "openSaveButton").PerformClick();
					Get<ComboBox>(dialog, "fileNameComboBox").Text = "\"" + string.Join("\" \"", Array.ConvertAll(files, Path.GetFileName)) + "\"";
				}
				else
					Get<ComboBox>(dialog, "fileNameComboBox").Text = files[0];
				Get<Button>(dialog, "openSaveButton").PerformClick();
			});
		}

		/// <summary>File > Create new campaign... with these forces and a fresh map image.</summary>
		public void NewCampaign(string shortName, params string[] forces)
		{
			string map = MapFile();
			Answer(f =>
			{
				Get<TextBox>(f, "txtFullName").Text = "Campaign " + shortName;
				Get<TextBox>(f, "txtShortName").Text = shortName;
				foreach (string force in forces)
				{
					Answer(input => { Get<TextBox>(input, "txtInput").Text = force; Click(input, "OK"); });
					Click(f, "Add");
				}
				AnswerFile(map);
				Click(f, "Select map file");
				Click(f, "Create the campaign");
			});
			Menu("createNewCampaignToolStripMenuItem");
		}

		/// <summary>File > Save campaign, with a copy of the campaign folder kept apart, as the
		/// folder goes with the test's window; returns the copy's campaign file.</summary>
		public string SaveAndKeep()
		{
			Menu("saveCampaignToolStripMenuItem");
			string dir = Path.Combine(Path.GetTempPath(), "zalvatec-keep-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(dir);
			foreach (string file in Directory.GetFiles(CampaignDir)) File.Copy(file, Path.Combine(dir, Path.GetFileName(file)));
			return Path.Combine(dir, frmMain.campaign.shortName + ".xml");
		}

		/// <summary>Loads the campaign file in a new window, checks it, and removes it.</summary>
		public static void Reload(string file, Action<Ui> check)
		{
			Run(ui =>
			{
				ui.AnswerFile(file);
				ui.Menu("loadExistingCampaignToolStripMenuItem");
				check(ui);
			});
			Directory.Delete(Path.GetDirectoryName(file), true);
		}

		/// <summary>The campaign folder of the campaign now loaded.</summary>
		public string CampaignDir
		{
			get { return Path.Combine(Path.Combine(frmMain.campaignPath, "campaigns"), frmMain.campaign.shortName); }
		}

		static string MessageText(Form f)
		{
			FieldInfo fi = f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
			return fi != null ? (string)fi.GetValue(f) : "";
		}

		/// <summary>Clicks the button with this text in a dialog or message box.</summary>
		public static void Click(Form f, string text)
		{
			foreach (Control c in All(f))
			{
				if (c is Button && c.Text.Replace("&", "") == text) { ((Button)c).PerformClick(); return; }
			}
			throw new InvalidOperationException("No button " + text + " in " + f.Text);
		}

		static IEnumerable<Control> All(Control parent)
		{
			foreach (Control c in parent.Controls)
			{
				yield return c;
				foreach (Control d in All(c)) yield return d;
			}
		}

		/// <summary>A field of a form (the designer's controls are private).</summary>
		public static T Get<T>(object form, string name)
		{
			Type t = form.GetType();
			FieldInfo fi = null;
			while (fi == null && t != null) { fi = t.GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static); t = t.BaseType; }
			return (T)fi.GetValue(form);
		}

		public static void Set(object form, string name, object value)
		{
			Type t = form.GetType();
			while (t.GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance) == null) t = t.BaseType;
			t.GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).SetValue(form, value);
		}

		/// <summary>Clicks a menu item, toolbar button or unit menu item of the main window.</summary>
		public void Menu(string name)
		{
			Get<ToolStripItem>(Main, name).PerformClick();
			Pump();
		}

		public void Pump()
		{
			for (int i = 0; i < 5; i++) { Application.DoEvents(); Thread.Sleep(5); }
		}

		public void Paint()
		{
			using (Bitmap b = new Bitmap(Main.ClientSize.Width, Main.ClientSize.Height))
			using (Graphics g = Graphics.FromImage(b))
				typeof(Form).GetMethod("OnPaint", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Main, new object[] { new PaintEventArgs(g, Main.ClientRectangle) });
		}

		/// <summary>How many pixels of the painted main window have exactly this colour.</summary>
		public int Count(Color c)
		{
			int n = 0;
			using (Bitmap b = new Bitmap(Main.ClientSize.Width, Main.ClientSize.Height))
			{
				using (Graphics g = Graphics.FromImage(b))
					typeof(Form).GetMethod("OnPaint", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Main, new object[] { new PaintEventArgs(g, Main.ClientRectangle) });
				for (int x = 0; x < b.Width; x++)
					for (int y = 0; y < b.Height; y++)
						if (b.GetPixel(x, y).ToArgb() == c.ToArgb()) n++;
			}
			return n;
		}

		/// <summary>Edit > Create map grid: a drag from (100, 700) over 100 map pixels, one km,
		/// then easting 10 and northing 20.</summary>
		public void MakeGrid()
		{
			Menu("setCoordinateToolStripMenuItem");
			Answer(f =>
			{
				Get<TextBox>(f, "txtEast").Text = "10";
				Get<TextBox>(f, "txtNorth").Text = "20";
				Click(f, "OK");
			});
			Drag(100, 700, 200, 700);
		}

		/// <summary>The window point that shows this map pixel.</summary>
		public Point Screen(int x, int y)
		{
			Paint();
			Map map = frmMain.mainMap;
			Rectangle r = map.tmpDestRect;
			return new Point(r.X + (int)((x - map.hScrollValue + 0.5) * r.Width / map.srcRect.Width), r.Y + (int)((y - map.vScrollValue + 0.5) * r.Height / map.srcRect.Height));
		}

		public void Mouse(string what, MouseButtons button, Point p, int delta = 0)
		{
			// The real pointer goes there too, so the window's own mouse events agree.
			Cursor.Position = Main.PointToScreen(p);
			Pump();
			typeof(Control).GetMethod("On" + what, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Main, new object[] { new MouseEventArgs(button, 1, p.X, p.Y, delta) });
			Pump();
		}

		/// <summary>Moves the mouse to the map pixel (x, y), and clicks there with button.</summary>
		public void Click(int x, int y, MouseButtons button = MouseButtons.Left)
		{
			Point p = Screen(x, y);
			Mouse("MouseMove", MouseButtons.None, p);
			Mouse("MouseDown", button, p);
			Mouse("MouseUp", button, p);
		}

		public void Drag(int x1, int y1, int x2, int y2)
		{
			Point p1 = Screen(x1, y1), p2 = Screen(x2, y2);
			Mouse("MouseMove", MouseButtons.None, p1);
			Mouse("MouseDown", MouseButtons.Left, p1);
			Mouse("MouseMove", MouseButtons.Left, p2);
			Mouse("MouseUp", MouseButtons.Left, p2);
		}

		public void MoveTo(int x, int y) { Mouse("MouseMove", MouseButtons.None, Screen(x, y)); }

		public void Wheel(int delta) { Mouse("MouseWheel", MouseButtons.None, Screen(10, 10), delta); }

		public void Key(Keys key)
		{
			typeof(Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Main, new object[] { new KeyEventArgs(key) });
			Pump();
		}

		/// <summary>A map image for a new campaign, 1000 x 800 pixels.</summary>
		public string MapFile()
		{
			string file = Path.Combine(Dir, "map.png");
			using (Bitmap b = new Bitmap(1000, 800))
			{
				using (Graphics g = Graphics.FromImage(b)) g.Clear(Color.LightGreen);
				b.Save(file, System.Drawing.Imaging.ImageFormat.Png);
			}
			return file;
		}
	}
}
