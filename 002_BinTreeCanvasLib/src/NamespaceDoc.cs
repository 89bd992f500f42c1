/*
 * Declares an empty internal class, which has no members or behaviour.
 */
using System.Windows.Forms;
using System.Drawing.Drawing2D;

using Unit4.CollectionsLib;
using Unit4.UtilsLib;

namespace BinTreeCanvasLib;

internal class NamespaceDoc
{

}
