/*
 * Builds the progress dialog, whose controls InitializeComponent lays out.
 */
using System.Windows.Forms;

namespace Privatra.Windows.Forms
{
	public partial class ProgressForm : Form
	{
		public ProgressForm()
		{
			InitializeComponent();
		}
	}
}
