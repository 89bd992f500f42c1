using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace BinTreeCanvasLib;

/// <summary>
/// Hands out the one shared MyForm. The form runs on a thread of its own, so it paints while the
/// console program goes on.
/// </summary>
internal static class Window
{
  private static readonly object locker = new();
  private static MyForm? form = null;       // окно, готовое к рисованию
  private static bool started = false;      // поток окна запущен и окно не закрыто

  /// <summary>
  /// Null until the form is shown; the first read, and the first read after the form closed,
  /// start a new one. A closing form is never handed out again.
  /// </summary>
  internal static MyForm? Instance
  {
    get
    {
      lock (locker)
      {
        if (!started)
        {
          started = true;
          Thread thread = new(Run) { IsBackground = true };
          thread.SetApartmentState(ApartmentState.STA);
          thread.Start();
        }
        return form;
      }
    }
  }

  private static void Run()
  {
    MyForm newForm = new()
    {
      AutoScroll = true,
      AutoScrollMinSize = new Size(2000, 1000)
    };
    // Subscribed before TreeCanvas's handler, so the form is withdrawn before TreeCanvas lets go.
    newForm.Closing += (sender, e) =>
    {
      lock (locker)
      {
        form = null;
        started = false;
      }
    };
    newForm.Shown += (sender, e) =>
    {
      // The tree is drawn around x = 1000 of the 2000-pixel bitmap: scroll it to the middle.
      newForm.AutoScrollPosition = new Point(1000 - newForm.ClientSize.Width / 2, 0);
      lock (locker) form = newForm;
    };
    Application.Run(newForm);
  }
}
