using System;
using System.Windows.Forms;

namespace Zalvatec
{
	/// <summary>
	/// Asks the user for one line of text, such as a force name.
	/// </summary>
	public partial class frmInputBox : Form
	{
		public frmInputBox(string title, string prompt)
		{
			InitializeComponent();
			this.Text = title;
			lblPrompt.Text = prompt;
		}

		public frmInputBox(string title, string prompt, string text) : this(title, prompt)
		{
			txtInput.Text = text;
		}
	}
}
