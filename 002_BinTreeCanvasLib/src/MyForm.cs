/*
 * Defines a double-buffered window with a 441 by 273 client area, positioned manually rather than
 * by the system.
 */
using System.Windows.Forms;

namespace BinTreeCanvasLib;

class MyForm : Form
{
  internal MyForm()
  {
    InitializeComponent();
  }

  private void InitializeComponent()
  {
    SuspendLayout();
    // 
    // MyForm
    // 
    ClientSize = new System.Drawing.Size(441, 273);
    DoubleBuffered = true;
    Name = "MyForm";
    StartPosition = FormStartPosition.Manual;
    ResumeLayout(false);
  }

  protected override void Dispose(bool disposing)
  {
    base.Dispose(disposing);
  }
}
