using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using DYMO.RhinoPro;

namespace DYMO.RhinoPro.Tests
{
	/// <summary>
	/// The main window as Main starts it, over stand-ins in a fresh folder, with the start-up
	/// wizard off; menu handlers are called as the menus call them.
	/// </summary>
	public class App : IDisposable
	{
		public readonly SimRoot Root = new SimRoot();
		public readonly MainForm Form;

		/// <param name="printerIni">the settings of the one printer (printer.ini), if not the default</param>
		public App(string commandFileName = null, string printerIni = null)
		{
			// The program's own settings go beside the printers' folder, not into it.
			Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Root.Path + "-config");
			if (printerIni != null)
			{
				Directory.CreateDirectory(Root.Printer);
				File.WriteAllText(Path.Combine(Root.Printer, "printer.ini"), printerIni);
			}
			Form = new MainForm();
			if (commandFileName != null)
				Form.CommandFileName = commandFileName;
			Thread.SetData(Thread.GetNamedDataSlot("AppContext"), new ApplicationContext(Form));
			Preferences.Instance.ShowStartupDialog = false;
			Form.Show();
			Pump();
		}

		public static void Pump()
		{
			for (int i = 0; i < 5; i++)
				Application.DoEvents();
		}

		/// <summary>
		/// Calls the form's event handler (as its menu item or button does).
		/// </summary>
		public void Click(string handler, object sender = null)
		{
			Call(Form, handler, sender ?? Form, EventArgs.Empty);
			Pump();
		}

		public LabelDataGridView Grid
		{
			get { return Field<LabelDataGridView>("dataGrid"); }
		}

		/// <summary>
		/// Puts the texts into the cells from the current one on, as a paste of text does.
		/// </summary>
		public void Paste(params string[] texts)
		{
			typeof(MainForm).GetMethod("PasteAsObjects", BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { typeof(List<string>) }, null)
				.Invoke(Form, new object[] { new List<string>(texts) });
			Pump();
		}

		/// <summary>
		/// Key presses of the characters, to the grid or to its cell editor once one is open.
		/// </summary>
		public void Type(string text)
		{
			foreach (char c in text)
				Call(Grid.IsCurrentCellInEditMode ? Grid.EditingControl : Grid, "OnKeyPress", new KeyPressEventArgs(c));
			Pump();
		}

		/// <summary>
		/// A key pressed in the cell editor: its command keys first, then, as Mono's text box does
		/// it, a backspace as a character.
		/// </summary>
		public void Key(Keys key)
		{
			Control editor = Grid.EditingControl;
			if (!(bool)Call(editor, "ProcessCmdKey", Message.Create(editor.Handle, 0x100, (IntPtr)(int)(key & Keys.KeyCode), IntPtr.Zero), key) && key == Keys.Back)
				Call(editor, "WndProc", Message.Create(editor.Handle, 0x102, (IntPtr)'\b', IntPtr.Zero));
			Pump();
		}

		/// <summary>
		/// The text of a cell of the label's data.
		/// </summary>
		public string Cell(int row, int col)
		{
			return Form.Framework.LabelData[row, col].ToString();
		}

		public static object Call(object target, string method, params object[] args)
		{
			return target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(target, args);
		}

		public static T Field<T>(object target, string name)
		{
			for (Type type = target.GetType(); type != null; type = type.BaseType)
			{
				FieldInfo field = type.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
				if (field != null)
					return (T)field.GetValue(target);
			}
			throw new MissingFieldException(name);
		}

		public T Field<T>(string name)
		{
			return Field<T>(Form, name);
		}

		/// <summary>
		/// Runs the action on the next dialog of that type once it is shown and ready (modal
		/// dialogs block the caller, so this is set up before).
		/// </summary>
		public static void OnDialog<T>(Action<T> action, Func<T, bool> ready = null) where T : Form
		{
			System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 };
			timer.Tick += (sender, e) =>
			{
				foreach (Form form in Application.OpenForms)
					if (form is T && form.Visible)
					{
						if (ready != null && !ready((T)form))
							continue;
						timer.Stop();
						timer.Dispose();
						action((T)form);
						// A dialog the action left open is cancelled, so the test fails instead of waiting.
						if (form.Modal && form.DialogResult == DialogResult.None)
							form.DialogResult = DialogResult.Cancel;
						return;
					}
			};
			timer.Start();
		}

		public void Dispose()
		{
			// Closes without the question about saving.
			Grid.EndEdit();
			typeof(MainForm).GetField("_modified", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(Form, false);
			Form.Close();
			Pump();
			Root.Dispose();
			try { Directory.Delete(Root.Path + "-config", true); } catch (IOException) { }
		}
	}
}
