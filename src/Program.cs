using System;
using System.Drawing;
using System.Windows.Forms;

namespace TestFilterTextBox
{
	static class Program
	{
		/// <summary>
		/// Builds the main window in code: the FilterTextBox, a TextBox after it in tab order for Enter
		/// to move to, and a PropertyGrid on the FilterTextBox in place of a designer's property window.
		/// </summary>
		[STAThread]
		static void Main()
		{
			Form form = new Form();
			form.Text = "TestFilterTextBox";
			form.ClientSize = new Size(320, 400);

			FilterTextBox filterTextBox = new FilterTextBox();
			filterTextBox.SetBounds(10, 10, 300, 20);
			TextBox textBox = new TextBox();
			textBox.SetBounds(10, 40, 300, 20);
			PropertyGrid propertyGrid = new PropertyGrid();
			propertyGrid.SetBounds(10, 70, 300, 320);
			propertyGrid.SelectedObject = filterTextBox;

			form.Controls.AddRange(new Control[] { filterTextBox, textBox, propertyGrid });
			Application.Run(form);
		}
	}
}
