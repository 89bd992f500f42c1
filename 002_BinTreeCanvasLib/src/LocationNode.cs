namespace BinTreeCanvasLib;

/// <summary>
/// Place of one node in the drawing: its tier and its horizontal offset from the centre, in node
/// sizes. A struct, so the elements of TreeCanvas's array exist as soon as it is made.
/// </summary>
internal struct LocationNode
{
  public int level;       // номер яруса
  public float offsetX;   // смещение по горизонтали
}
