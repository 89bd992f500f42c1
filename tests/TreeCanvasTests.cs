/*
 * Drives TreeCanvas through its real window. The tests find the form via Application.OpenForms,
 * copy its pixels on the form's own thread and capture Console output to compare traversal orders.
 * An exact red pixel anywhere in a snapshot is taken as the sign that an inner node is drawn.
 * Printed is shared with the program tests.
 */
using System;
using System.Drawing;
using System.IO;
using System.Threading.Tasks;
using System.Windows.Forms;
using BinTreeCanvasLib;
using Unit4.CollectionsLib;
using Xunit;

namespace Tests;

/// <summary>
/// Tests in this collection run one at a time, so the single window and the swapped console streams
/// are never used by two tests at once.
/// </summary>
[CollectionDefinition("TreeCanvas")]
public class TreeCanvasCollection { }

[Collection("TreeCanvas")]
public class TreeCanvasTests
{
  /// <summary>
  /// The most recently opened form, taken to be the one TreeCanvas opened last.
  /// </summary>
  private static Form OpenForm() => Application.OpenForms[Application.OpenForms.Count - 1];

  /// <summary>
  /// What the window shows, read on the form's own thread.
  /// </summary>
  private static Bitmap Snapshot(Form form)
  {
    Bitmap bitmap = new(form.Width, form.Height);
    // DrawToBitmap runs on the thread that owns the form, so Invoke marshals it there and blocks
    // until the copy is done.
    form.Invoke(new Action(() => form.DrawToBitmap(bitmap, new Rectangle(Point.Empty, form.Size))));
    return bitmap;
  }

  private static bool HasRed(Bitmap bitmap)
  {
    // Stops at the first exact red match. A near-red colour does not count.
    for (int x = 0; x < bitmap.Width; x++)
      for (int y = 0; y < bitmap.Height; y++)
        if (bitmap.GetPixel(x, y).ToArgb() == Color.Red.ToArgb()) return true;
    return false;
  }

  internal static string Printed(Action walk)
  {
    TextWriter oldOut = Console.Out;
    StringWriter output = new();
    Console.SetOut(output);
    // Console.Out is restored in finally, so a walk that throws does not leave the console
    // captured for later tests.
    try { walk(); }
    finally { Console.SetOut(oldOut); }
    return output.ToString();
  }

  [Fact]
  public void AddTreeDrawsTheTreeInViewAndRedrawsWithTheNextOne()
  {
    TreeCanvas.AddTree(Unit4Tests.SixNodes());
    // Inner nodes are red circles; a single node is a leaf and has none.
    Assert.True(HasRed(Snapshot(OpenForm())));
    TreeCanvas.AddTree(new BinTreeNode<int>(7));
    Assert.False(HasRed(Snapshot(OpenForm())));
  }

  [Fact]
  public void TraversalAnimationsPrintValuesInTheirOrder()
  {
    TreeCanvas.PrintOutAllElements(true);
    // With no delay between steps, the walks finish without waiting for key presses.
    TreeCanvas.SetAnimastion(AnimationSpeed.NONE);
    TreeCanvas.AddTree(Unit4Tests.SixNodes());
    Assert.Equal("1, 2, 4, 5, 3, 6", Printed(TreeCanvas.TreeDrawPreOrder));
    Assert.Equal("4, 2, 5, 1, 3, 6", Printed(TreeCanvas.TreeDrawInOrder));
    Assert.Equal("4, 5, 2, 6, 3, 1", Printed(TreeCanvas.TreeDrawPostOrder));
    Assert.Equal("1, 2, 3, 4, 5, 6", Printed(TreeCanvas.TreeDrawLevelOrder));
  }

  [Fact]
  public void ClosingTheWindowLetsTheNextAddTreeOpenANewOne()
  {
    TreeCanvas.PrintOutAllElements(true);
    TreeCanvas.SetAnimastion(AnimationSpeed.NONE);
    TreeCanvas.AddTree(Unit4Tests.SixNodes());
    Form first = OpenForm();
    // Closed on the form's own thread. After that, the walk prints nothing.
    first.Invoke(new Action(first.Close));
    Assert.Equal("", Printed(TreeCanvas.TreeDrawInOrder));

    // A closed window handed out again would never paint, and AddTree would wait for ever.
    Assert.True(Task.Run(() => TreeCanvas.AddTree(Unit4Tests.SixNodes())).Wait(TimeSpan.FromSeconds(30)));
    Form second = OpenForm();
    // A new form was opened, not the closed one handed out again.
    Assert.NotSame(first, second);
    Assert.True(HasRed(Snapshot(second)));
    Assert.Equal("4, 2, 5, 1, 3, 6", Printed(TreeCanvas.TreeDrawInOrder));
  }
}
