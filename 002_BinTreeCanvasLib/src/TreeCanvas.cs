using System;
using System.IO;
using System.Threading;
using System.Drawing.Drawing2D;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Unit4.CollectionsLib;
using Unit4.UtilsLib;

namespace BinTreeCanvasLib;

/// <summary>
/// Вывод на экран панели с заданной графикой или просмотр дерева любого типа и в определённом обходе
/// </summary>
public static class TreeCanvas
{
  /// <summary>
  /// Walk selectors; currOrder picks which traversal string is replayed and which caption
  /// OnPaintControl draws.
  /// </summary>
  private const int NO_ORDER = 0;
  private const int IN_ORDER = 1;
  private const int POST_ORDER = 2;
  private const int PRE_ORDER = 3;
  private const int LEVEL_ORDER = 4;

  /// <summary>
  /// Sentinel for an empty slot. Node values come from ToString(), so every empty check compares
  /// against this string.
  /// </summary>
  private const string NULL = "\0";
  private static int currOrder = NO_ORDER;

  private static readonly object locker = new();
  /// <summary>
  /// The three arrays form one heap layout: node i has children 2i+1 and 2i+2, and all three share
  /// the same index.
  /// </summary>
  private static string[]? stringNodes;    // массив значений узлов
  private static LocationNode[]? locationNodes;   // массив координат узлов
  private static bool[]? showNodes;        //  показать или не показать узел

  private static int heightOfTree = -1;                   // высота дерева
  private static int nodesOfTree = 0;                     // количество узлов дерева

  // строки с номерами узлов при обходе (с индексом в массивах stringNodes и locationNodes)
  private static string inOrder = "";
  private static string postOrder = "";
  private static string preOrder = "";
  private static string levelOrder = "";

  private static Type? typeOfNode = null;                 // тип элемента у вершины вместо T

  // системные переменные
  private static Form? control = null;                    // указатель на родительский объект
  /// <summary>
  /// All drawing goes into this 2000x1000 bitmap. Paint then copies only the visible part of
  /// clipRectangle.
  /// </summary>
  private static readonly Bitmap? m_Bitmap = null;
  private static readonly Graphics? m_Graphics = null;
  private static RectangleF clipRectangle = new Rectangle();

  private static float size = 50;                         // размер тела элемента
  private static readonly Image? leafRightImg = null;
  private static readonly Image? leafLeftImg = null;

  /// <summary>
  /// Milliseconds between steps. -1 means wait for a key press on the console instead.
  /// </summary>
  private static int delay = 150;                         // задержка между шагами обхода

  /// <summary>
  /// Set by OnPaintControl after each paint and by OnClosingControl. The busy-wait loops below spin
  /// until it is true.
  /// </summary>
  private static bool drawingProcessIsFinished = false;    // флаг завершения отрисовки

  private static bool printOutAllElements = false;        // флаг печати содержимого обхода в консоли

  /// <summary>
  /// Leaf pictures are embedded resources named after the assembly, so renaming the assembly or the
  /// files breaks loading.
  /// </summary>
  static TreeCanvas()
  {
    Assembly assembly = Assembly.GetExecutingAssembly();

    string path = assembly.GetName().Name + ".Leaf.GIF";
    Stream leaf = assembly.GetManifestResourceStream(path)!;
    leafRightImg = new Bitmap(Image.FromStream(leaf, true));
    leaf.Close();

    path = assembly.GetName().Name + ".LeafReverse.GIF";
    leaf = assembly.GetManifestResourceStream(path)!;
    leafLeftImg = new Bitmap(Image.FromStream(leaf, true));
    leaf.Close();

    // The 2000-pixel width matches the horizontal centre of 1000 used for x positions in
    // TreeCanvas.
    m_Bitmap = new Bitmap(2000, 1000);
    m_Bitmap.MakeTransparent(SystemColors.Control);
    m_Graphics = Graphics.FromImage(m_Bitmap);
  }

  /// <summary>
  /// Метод установки анимации.
  /// </summary>
  /// <param name="speed"></param>
  public static void SetAnimastion(AnimationSpeed speed)
  {
    // The enum value is used directly as the delay in milliseconds, so -1 selects step-by-key
    // mode.
    delay = (int)speed;
  }

  /// <summary>
  /// Метод вывода строк со значениями элементов всех обходов дерева в консоль
  /// </summary>
  /// <param name="printOut"></param>
  public static void PrintOutAllElements(bool printOut)
  {
    printOutAllElements = printOut;
  }

  /// <summary>
  /// Метод первичной подготовки дерева к отображению.
  /// </summary>
  /// <typeparam name="T"></typeparam>
  /// <param name="tree"></param>
  private static void InitTreeToDraw<T>(BinTreeNode<T>? tree)
  {
    // отключить обработчик, который наносит рисунок на панель
    if (control != null)
      control.Paint -= OnPaintControl;

    if (tree != null)
    {
      // тип хранимой в вершинах дерева информации
      typeOfNode = tree.GetInfo()!.GetType();

      // вычисление высоты дерева и количества его узлов
      heightOfTree = BinTreeUtils.Height(tree);
      nodesOfTree = BinTreeUtils.NumOfNodes(tree);

      // максимальное число вершин дерева
      int treeSize = (int)Math.Pow(2, heightOfTree + 1) - 1;

      // инициализация массивов
      stringNodes = new string[treeSize];
      locationNodes = new LocationNode[treeSize];
      showNodes = new bool[treeSize];
      for (int i = 0; i < treeSize; i++)
      {
        stringNodes[i] = NULL;
        locationNodes[i].level = 0;
        locationNodes[i].offsetX = 0;
        showNodes[i] = true;
      }

      // заполнение массивов
      FillNodes(tree, 0, 0, 0);

      // установка координат вершин (горизонтальные расстояния и номера ярусов).
      LayerSort(0);

      // корректировка координат
      float minX = MinInHeight(0, heightOfTree);
      float maxX = MaxInHeight(0, heightOfTree);
      MoveOffset(0, (-minX - maxX) / 2);

      minX = MinInHeight(0, heightOfTree);
      maxX = MaxInHeight(0, heightOfTree);
      // One extra size unit of margin on each side. A span of -2..2 gives (4+2)*50 = 300 px wide,
      // with X = (2000-300)/2 = 850.
      float clipWidth = (maxX - minX + 2) * size;
      float clipHeight = (heightOfTree + 2) * size;

      clipRectangle.Height = clipHeight;
      clipRectangle.Width = clipWidth;
      clipRectangle.X = (2000 - clipWidth) / 2;
      clipRectangle.Y = size;

      // получение строк обходов
      inOrder = InOrderTraversal(0);
      preOrder = PreOrderTraversal(0);
      postOrder = PostOrderTraversal(0);
      levelOrder = LevelOrderTraversal();
    }
    else stringNodes = null;

    // если окно ещё не получено, то получение окна и подписка на его события
    if (control == null)
    {
      // Spins until the shared window instance exists; the current thread blocks meanwhile.
      while (control == null)
        control = Window.Instance;

      // Closing is subscribed only once, on first attach, because control is reset to null only by
      // closing.
      control.Paint += OnPaintControl;
      control.Closing += OnClosingControl;
    }
    else control.Paint += OnPaintControl;
    drawingProcessIsFinished = false;
  }

  /// <summary>
  /// Метод рисующий дерево.
  /// </summary>
  /// <typeparam name="T"></typeparam>
  /// <param name="tree"></param>
  public static void AddTree<T>(BinTreeNode<T>? tree)
  {
    // сформировать массивы и получить обходы
    InitTreeToDraw(tree);

    // отрисовать узлы
    lock (m_Bitmap!)
    {
      m_Graphics!.Clear(SystemColors.Control);
      if (control == null) return;
      currOrder = NO_ORDER;
      TreeDrawCanvas(m_Graphics);
    }

    // отобразить панель
    drawingProcessIsFinished = false;
    control.Invalidate();
    // Busy-wait for OnPaintControl to set the flag. If the window closes, control becomes null and
    // we leave.
    while (!drawingProcessIsFinished)
    {
      if (control == null)
      {
        nodesOfTree = 0;
        return;
      }
    }
  }

  /// <summary>
  /// Метод обхода дерева в заданном порядке.
  /// </summary>
  public static void TreeDrawInOrder()
  {
    if (control == null) return;
    currOrder = IN_ORDER;
    TreeDrawOrder();
  }

  /// <summary>
  /// Метод обхода дерева в заданном порядке.
  /// </summary>
  public static void TreeDrawPostOrder()
  {
    if (control == null) return;
    currOrder = POST_ORDER;
    TreeDrawOrder();
    currOrder = NO_ORDER;
  }

  /// <summary>
  /// Метод обхода дерева в заданном порядке.
  /// </summary>
  public static void TreeDrawPreOrder()
  {
    if (control == null) return;
    currOrder = PRE_ORDER;
    TreeDrawOrder();
  }

  /// <summary>
  /// Метод обхода дерева в заданном порядке.
  /// </summary>
  public static void TreeDrawLevelOrder()
  {
    if (control == null) return;
    currOrder = LEVEL_ORDER;
    TreeDrawOrder();
    currOrder = NO_ORDER;
  }

  /// <summary>
  /// Метод обхода дерева в заданном порядке.
  /// </summary>
  private static void TreeDrawOrder()
  {
    int saveNode = 0;
    if (control == null) return;
    // скрытие всех элементов дерева
    if (stringNodes != null)
    {
      for (int i = 0; i < showNodes!.Length; i++)
      {
        showNodes[i] = false;
      }

      // номера узлов в порядке обхода
      string traverse = "";
      switch (currOrder)
      {
        case LEVEL_ORDER:
          traverse = levelOrder;
          break;
        case PRE_ORDER:
          traverse = preOrder;
          break;
        case POST_ORDER:
          traverse = postOrder;
          break;
        case IN_ORDER:
          traverse = inOrder;
          break;
        case NO_ORDER:
          return;
      }

      int pos = traverse.IndexOf(',');
      // nodesOfTree counts down the remaining steps and is restored afterwards, because the
      // NO_ORDER caption shows it.
      saveNode = nodesOfTree;
      Thread.Sleep(100);
      while (nodesOfTree > 0)
      {
        if (pos > 0)
        {
          // делаем узлы видимыми один за другим
          int n = int.Parse(traverse.Substring(0, pos));
          showNodes[n] = true;

          // активируем окно
          if (control != null)
          {
            drawingProcessIsFinished = false;
            lock (m_Bitmap!)
            {
              m_Graphics!.Clear(SystemColors.Control);
              TreeDrawCanvas(m_Graphics);
            }
            control.Invalidate();
            while (!drawingProcessIsFinished)
            {
              if (control == null)
              {
                nodesOfTree = 0;
                drawingProcessIsFinished = true;
                return;
              }
            }
          }
          else
          {
            nodesOfTree = 0;
            drawingProcessIsFinished = true;
            return;
          }

          // вывод элемента в консоль
          if (printOutAllElements)
          {
            // No separator after the last visited value.
            if (nodesOfTree > 1)
              Console.Write(stringNodes[n] + ", ");
            else Console.Write(stringNodes[n]);
          }

          // задержка между шагами обхода
          if (delay != -1) Thread.Sleep(delay);
          else Console.ReadKey(true);

          traverse = traverse.Substring(pos + 1);
          pos = traverse.IndexOf(',');
          nodesOfTree--;
        }
      }
    }

    // Restore the real node count for the caption, then redraw the whole tree with NO_ORDER.
    nodesOfTree = saveNode;
    if (delay == -1) { Console.ReadKey(); Console.WriteLine(); }

    // возвращение изначального состояния
    currOrder = NO_ORDER;
    if (control != null)
    {
      drawingProcessIsFinished = false;
      lock (m_Bitmap!)
      {
        m_Graphics!.Clear(SystemColors.Control);
        TreeDrawCanvas(m_Graphics);
      }
      control.Invalidate();
    }
    while (!drawingProcessIsFinished)
    {
      if (control == null)
      {
        nodesOfTree = 0;
        drawingProcessIsFinished = true;
        return;
      }
    }
  }

  /// <summary>
  /// Обработчик закрытия панели
  /// </summary>
  /// <param name="sender"></param>
  /// <param name="e"></param>
  private static void OnClosingControl(object? sender, System.ComponentModel.CancelEventArgs e)
  {
    drawingProcessIsFinished = true;
    control = null;
    heightOfTree = -1;
    nodesOfTree = 0;
  }

  /// <summary>
  /// Метод рисующий дерево.
  /// </summary>
  /// <param name="gr"></param>
  private static void TreeDrawCanvas(Graphics gr)
  {
    // шрифт
    using Font font = new("Times New Roman", 10, FontStyle.Bold);
    using StringFormat format = new()
    {
      Alignment = StringAlignment.Center,
      LineAlignment = StringAlignment.Center
    };

    // сглаживание графики
    gr.SmoothingMode = SmoothingMode.AntiAlias;

    // отрисовка узлов дерева
    if (stringNodes != null)
    {
      if (control == null) return;

      // параметры отрисовки
      float topY = (locationNodes![0].level + 1) * size;
      // Horizontal centre of the 2000-pixel bitmap; offsetX is measured from here in size units.
      float centerX = 1000;
      float diameter = size / 2;
      float leafWidth = leafRightImg!.Width;

      // отрисовка внутренних узлов
      for (int i = 0; i <= (stringNodes.Length - 3) / 2; i++)
      {
        // вычисляем координаты из правого или левого поддеревьев
        int iLeftChild = i * 2 + 1;
        int iRightChild = i * 2 + 2;

        if (showNodes![i])
        {
          if (stringNodes[i] != NULL)
          {
            // получим координаты текущей вершины
            float currX = centerX + locationNodes[i].offsetX * size;
            float currY = topY + (locationNodes[i].level + 1) * size;

            if (showNodes[iLeftChild])
            {
              if (stringNodes[iLeftChild] != NULL)
              {
                // координаты начала левой ветви
                float leftX = centerX + locationNodes[iLeftChild].offsetX * size;
                float leftY = topY + (locationNodes[iLeftChild].level + 1) * size;
                // An edge is drawn only when both ends are visible, so edges appear together with
                // the walk.
                gr.DrawLine(Pens.Black, new PointF(leftX, leftY), new PointF(currX, currY));
              }
            }

            if (showNodes[iRightChild])
            {
              if (stringNodes[iRightChild] != NULL)
              {
                // координаты начала правой ветви
                float rightX = centerX + locationNodes[iRightChild].offsetX * size;
                float rightY = topY + (locationNodes[iRightChild].level + 1) * size;
                gr.DrawLine(Pens.Black, new PointF(rightX, rightY), new PointF(currX, currY));
              }
            }

            // если у вершины есть потомки, то это элемент дерева красного цвета, иначе - "листик"
            if (stringNodes[iLeftChild] != NULL || stringNodes[iRightChild] != NULL)
            {
              gr.FillEllipse(Brushes.Red, currX - diameter / 2, currY - diameter / 2, diameter, diameter);
              gr.DrawEllipse(Pens.Black, currX - diameter / 2, currY - diameter / 2, diameter, diameter);
              gr.DrawString(stringNodes[i], font, Brushes.Black, currX, currY, format);
            }
            else
            {
              // установка листиков и записей на них
              if (i % 2 == 0)
              {
                gr.DrawImage(leafRightImg, currX - leafWidth / 2 + 5, currY - diameter / 2);
                gr.DrawString(stringNodes[i], font, Brushes.Black, currX + 3, currY + diameter / 2.8f, format);
              }
              else
              {
                gr.DrawImage(leafLeftImg!, currX - leafWidth / 2 - 3, currY - diameter / 2);
                gr.DrawString(stringNodes[i], font, Brushes.Black, currX, currY + diameter / 2.8f, format);
              }
            }
          }
        }
      }

      // отрисовка листьев нижнего яруса
      for (int i = (stringNodes.Length - 3) / 2 + 1; i < stringNodes.Length; i++)
      {
        if (showNodes![i])
        {
          if (stringNodes[i] != NULL)
          {
            // координаты текущей вершины
            float currX = centerX + locationNodes[i].offsetX * size;
            float currY = topY + (locationNodes[i].level + 1) * size;

            if (i % 2 == 0)
            {
              gr.DrawImage(leafRightImg, currX - leafWidth / 2 + 5, currY - diameter / 2);
              gr.DrawString(stringNodes[i], font, Brushes.Black, currX + 3, currY + diameter / 2.8f, format);
            }
            else
            {
              gr.DrawImage(leafLeftImg!, currX - leafWidth / 2 - 3, currY - diameter / 2);
              gr.DrawString(stringNodes[i], font, Brushes.Black, currX, currY + diameter / 2.8f, format);
            }
          }
        }
      }
    }
  }

  /// <summary>
  /// Обработчик события Paint панели
  /// </summary>
  /// <param name="sender"></param>
  /// <param name="e"></param>
  private static void OnPaintControl(object? sender, PaintEventArgs e)
  {
    // рисуем на панели
    if (stringNodes != null)
    {
      lock (m_Bitmap!)
      {
        // прямоугольник видимой части окна
        RectangleF visiblePart = control!.ClientRectangle;
        // AutoScrollPosition is negative when scrolled, so negating it gives the visible area in
        // bitmap coordinates.
        visiblePart.X = -control.AutoScrollPosition.X;
        visiblePart.Y = -control.AutoScrollPosition.Y;

        // перерисовка видимой части экрана
        RectangleF source = RectangleF.Intersect(visiblePart, clipRectangle);
        if (!source.IsEmpty)
        {
          // смещение в видимую область экрана
          visiblePart = source;
          // Translate back from bitmap coordinates into client coordinates for drawing.
          visiblePart.X += control.AutoScrollPosition.X;
          visiblePart.Y += control.AutoScrollPosition.Y;
          e.Graphics.DrawImage(m_Bitmap, visiblePart, source, GraphicsUnit.Pixel);
        }

        // Caption is centred on the same x = 1000 as the tree's centre.
        float x = control.AutoScrollPosition.X + 1000;
        float y = control.AutoScrollPosition.Y;

        using StringFormat format = new()
        {
          Alignment = StringAlignment.Center,
          LineAlignment = StringAlignment.Near
        };
        using Font font = new("Times New Roman", 20, FontStyle.Bold);
        switch (currOrder)
        {
          case PRE_ORDER:
            e.Graphics.DrawString("Pre-order traversal of binary tree", font, Brushes.Black, x, y, format);
            break;
          case POST_ORDER:
            e.Graphics.DrawString("Post-order traversal of binary tree", font, Brushes.Black, x, y, format);
            break;
          case IN_ORDER:
            e.Graphics.DrawString("In-order traversal of binary tree", font, Brushes.Black, x, y, format);
            break;
          case LEVEL_ORDER:
            e.Graphics.DrawString("Level-order traversal of binary tree", font, Brushes.Black, x, y, format);
            break;
          case NO_ORDER:
            e.Graphics.DrawString($"Binary Tree {GetTypeOfNode()} : Height = {heightOfTree}, Nodes = {nodesOfTree}", font, Brushes.Black, x, y, format);
            break;
        }
      }
    }

    // Set even when there is nothing to draw, so waiting loops always get released.
    drawingProcessIsFinished = true;
  }

  /// <summary>
  /// Расставить узлы по ярусам
  /// </summary>
  /// <param name="tree"></param>
  private static void LayerSort(int tree)
  {
    if (stringNodes![tree] == NULL) return;

    int iLeftChild = 2 * tree + 1;
    int iRightChild = 2 * tree + 2;

    // The slot has no child slots, so it is a bottom-level leaf and keeps its position.
    if (iRightChild >= locationNodes!.Length) return;
    if (stringNodes[iLeftChild] == NULL && stringNodes[iRightChild] == NULL) return;
    if (stringNodes[iLeftChild] == NULL)
    {
      LayerSort(iRightChild);
      float minDx = locationNodes[iRightChild].offsetX - locationNodes[tree].offsetX - 0.3f;
      MoveOffset(iRightChild, -minDx);
    }
    else
      if (stringNodes[iRightChild] == NULL)
    {
      LayerSort(iLeftChild);
      float minDx = locationNodes[tree].offsetX - locationNodes[iLeftChild].offsetX - 0.3f;
      MoveOffset(iLeftChild, minDx);
    }
    else
    {
      int treeLeftChildHeight = Height(iLeftChild);
      int treeRightChildHeight = Height(iRightChild);

      LayerSort(iLeftChild);
      LayerSort(iRightChild);

      int minHeight = Math.Min(treeLeftChildHeight, treeRightChildHeight);
      float rightMinX = MinInHeight(iRightChild, minHeight);
      float leftMaxX = MaxInHeight(iLeftChild, minHeight);
      // Gap between the rightmost left-subtree node and the leftmost right-subtree node at the
      // shared depths, minus 0.9. Shifting the left subtree by this amount leaves exactly 0.9
      // between them.
      float minDx = rightMinX - leftMaxX - 0.9f;

      MoveOffset(iLeftChild, minDx);
      locationNodes[tree].offsetX = (locationNodes[iRightChild].offsetX + locationNodes[iLeftChild].offsetX) / 2;
    }
  }

  /// <summary>
  /// Заполнить массив значений узлов.
  /// </summary>
  /// <typeparam name="T"></typeparam>
  /// <param name="tree"></param>
  /// <param name="i"></param>
  /// <param name="level"></param>
  /// <param name="rank"></param>
  private static void FillNodes<T>(BinTreeNode<T>? tree, int i, int level, int rank)
  {
    if (tree == null) return;
    BinTreeNode<T>? leftChild = tree.GetLeft();
    BinTreeNode<T>? rightChild = tree.GetRight();

    // запись значений
    stringNodes![i] = tree.GetInfo()!.ToString()!;

    if (leftChild == null && rightChild == null)
    {
      rank++;
      locationNodes![i].level = level;
      locationNodes[i].offsetX = rank;
      return;
    }
    if (leftChild == null)
    {
      rank++;
      locationNodes![i].level = level;
      locationNodes[i].offsetX = rank;
      FillNodes(rightChild, 2 * i + 2, level + 1, rank);
    }
    else
      if (rightChild == null)
    {
      FillNodes(leftChild, 2 * i + 1, level + 1, rank);
      rank++;
      locationNodes![i].level = level;
      locationNodes[i].offsetX = rank;
    }
    else
    {
      FillNodes(leftChild, 2 * i + 1, level + 1, rank);
      rank++;
      locationNodes![i].level = level;
      locationNodes[i].offsetX = rank;
      FillNodes(rightChild, 2 * i + 2, level + 1, rank);
    }
  }

  /// <summary>
  /// Высота поддерева от вершины tree.
  /// </summary>
  /// <param name="tree">Индекс корня поддерева.</param>
  /// <returns></returns>
  private static int Height(int tree)
  {
    if (tree > (stringNodes!.Length - 3) / 2) return 0;

    // Индексы левого и правого поддерева tree.
    int iLeftChild = 2 * tree + 1, iRightChild = 2 * tree + 2;

    // Вершина tree - лист.
    if (stringNodes[iLeftChild] == NULL && stringNodes[iRightChild] == NULL)
      return 0;
    // Левое поддерево отсутствует.
    if (stringNodes[iLeftChild] == NULL)
      return Height(iRightChild) + 1;
    // Правое поддерево отсутствует.
    if (stringNodes[iRightChild] == NULL)
      return Height(iLeftChild) + 1;
    // Есть левый и правый ребёнок.
    return Math.Max(Height(iRightChild), Height(iLeftChild)) + 1;
  }

  /// <summary>
  /// Метод вычисления максимального значения Х в заданном уровне в поддереве.
  /// </summary>
  /// <param name="tree">Корень искомого поддерева.</param>
  /// <param name="height">Высота соответствующего поддерева.</param>
  /// <returns></returns>
  private static float MaxInHeight(int tree, int height)
  {
    if (height == 0) return locationNodes![tree].offsetX;
    if (tree > (stringNodes!.Length - 3) / 2) return locationNodes![tree].offsetX;

    // Индексы левого и правого поддерева tree.
    int iLeftChild = 2 * tree + 1, iRightChild = 2 * tree + 2;

    // Вершина tree - лист.
    if (stringNodes[iLeftChild] == NULL && stringNodes[iRightChild] == NULL)
      return locationNodes![tree].offsetX;
    // Левое поддерево отсутствует.
    if (stringNodes[iLeftChild] == NULL)
    {
      float maxRight = MaxInHeight(iRightChild, height - 1);
      return Math.Max(maxRight, locationNodes![tree].offsetX);
    }
    // Правое поддерево отсутствует.
    if (stringNodes[iRightChild] == NULL)
    {
      float maxLeft = MaxInHeight(iLeftChild, height - 1);
      return Math.Max(maxLeft, locationNodes![tree].offsetX);
    }

    // Есть левый и правый ребёнок.
    float maxLeftSubtree = MaxInHeight(iLeftChild, height - 1);
    float maxRightSubtree = MaxInHeight(iRightChild, height - 1);
    return Math.Max(Math.Max(maxLeftSubtree, maxRightSubtree), locationNodes![tree].offsetX);
  }

  /// <summary>
  /// Метод вычисления минимального значения Х в заданном уровне в поддереве.
  /// </summary>
  /// <param name="tree">Корень искомого поддерева.</param>
  /// <param name="height">Высота соответствующего поддерева.</param>
  /// <returns></returns>
  private static float MinInHeight(int tree, int height)
  {
    // An empty slot returns -1, which can mix into the minimum.
    if (stringNodes![tree] == NULL) return -1;
    if (height == 0) return locationNodes![tree].offsetX;
    if (tree > (locationNodes!.Length - 3) / 2) return locationNodes[tree].offsetX;
    // Индексы левого и правого поддерева tree.
    int iLeftChild = 2 * tree + 1, iRightChild = 2 * tree + 2;
    // Вершина tree - лист.
    if (stringNodes[iLeftChild] == NULL && stringNodes[iRightChild] == NULL)
      return locationNodes![tree].offsetX;
    // Левое поддерево отсутствует.
    if (stringNodes[iLeftChild] == NULL)
    {
      float minRight = MinInHeight(iRightChild, height - 1);
      return Math.Min(minRight, locationNodes![tree].offsetX);
    }
    // Правое поддерево отсутствует.
    if (stringNodes[iRightChild] == NULL)
    {
      float minLeft = MinInHeight(iLeftChild, height - 1);
      return Math.Min(minLeft, locationNodes![tree].offsetX);
    }
    // Есть левый и правый ребёнок.
    float minLeftSubtree = MinInHeight(iLeftChild, height - 1);
    float minRightSubtree = MinInHeight(iRightChild, height - 1);
    return Math.Min(Math.Min(minLeftSubtree, minRightSubtree), locationNodes[tree].offsetX);
  }

  /// <summary>
  /// Метод перерасчета координаты X в заданном поддереве.
  /// </summary>
  /// <param name="tree"></param>
  /// <param name="dx"></param>
  private static void MoveOffset(int tree, float dx)
  {
    // пустое поддерево вершины tree
    if (stringNodes![tree] == NULL) return;

    // узел tree не имеет левого и правого поддерева
    if (tree > (locationNodes!.Length - 3) / 2)
    {
      locationNodes[tree].offsetX += dx;
      return;
    }

    // вычисляем координаты из правого или левого поддеревьев
    int iLeftChild = 2 * tree + 1;
    int iRightChild = 2 * tree + 2;

    if (stringNodes[iLeftChild] == NULL && stringNodes[iRightChild] == NULL)
    {
      locationNodes[tree].offsetX += dx;
      return;
    }

    if (stringNodes[iLeftChild] == NULL)
    {
      locationNodes[tree].offsetX += dx;
      MoveOffset(iRightChild, dx);
      return;
    }

    if (stringNodes[iRightChild] == NULL)
    {
      locationNodes[tree].offsetX += dx;
      MoveOffset(iLeftChild, dx);
      return;
    }

    // сдвигаем два поддерева
    MoveOffset(iRightChild, dx);
    locationNodes[tree].offsetX += dx;
    MoveOffset(iLeftChild, dx);
  }

  /// <summary>
  /// Строка номеров узлов при симметричном обходе.
  /// </summary>
  /// <param name="tree"></param>
  /// <returns></returns>
  private static string InOrderTraversal(int tree)
  {
    string traverse = "";
    if (stringNodes![tree] == NULL) return traverse;
    if (tree > (stringNodes.Length - 3) / 2) return tree.ToString() + ",";

    int iLeftChild = 2 * tree + 1;
    int iRightChild = 2 * tree + 2;

    if (stringNodes[iLeftChild] != NULL)
      traverse += InOrderTraversal(iLeftChild);
    traverse += tree + ",";
    if (stringNodes[iRightChild] != NULL)
      traverse += InOrderTraversal(iRightChild);

    return traverse;
  }

  /// <summary>
  /// Строка номеров узлов при прямом обходе.
  /// </summary>
  /// <param name="tree"></param>
  /// <returns></returns>
  private static string PreOrderTraversal(int tree)
  {
    string traverse = "";
    if (stringNodes![tree] == NULL) return traverse;

    int iLeftChild = 2 * tree + 1;
    int iRightChild = 2 * tree + 2;

    if (tree > (stringNodes.Length - 3) / 2) return tree.ToString() + ",";

    traverse += tree + ",";
    if (stringNodes[iLeftChild] != NULL)
      traverse += PreOrderTraversal(iLeftChild);
    if (stringNodes[iRightChild] != NULL)
      traverse += PreOrderTraversal(iRightChild);

    return traverse;
  }

  /// <summary>
  /// Строка номеров узлов при обратном обходе.
  /// </summary>
  /// <param name="tree"></param>
  /// <returns></returns>
  private static string PostOrderTraversal(int tree)
  {
    string traverse = "";
    if (stringNodes![tree] == NULL) return traverse;

    int iLeftChild = 2 * tree + 1;
    int iRightChild = 2 * tree + 2;

    if (tree > (stringNodes.Length - 3) / 2) return tree.ToString() + ",";

    if (stringNodes[iLeftChild] != NULL)
      traverse += PostOrderTraversal(iLeftChild);
    if (stringNodes[iRightChild] != NULL)
      traverse += PostOrderTraversal(iRightChild);
    traverse += tree + ",";
    return traverse;
  }

  /// <summary>
  /// Строка номеров узлов при обходе по уровням.
  /// </summary>
  /// <returns></returns>
  private static string LevelOrderTraversal()
  {
    string traverse = "";
    for (int i = 0; i < stringNodes!.Length; i++)
    {
      if (stringNodes[i] != NULL)
        traverse += i + ",";
    }
    return traverse;
  }

  /// <summary>
  /// Название типа значений в вершинах дерева.
  /// </summary>
  /// <returns></returns>
  private static string GetTypeOfNode()
  {
    if (typeOfNode == null)
      return "";
    if (typeOfNode == typeof(int))
      return "<int>";
    if (typeOfNode == typeof(long))
      return "<long>";
    if (typeOfNode == typeof(char))
      return "<char>";
    if (typeOfNode == typeof(double))
      return "<double>";
    if (typeOfNode == typeof(string))
      return "<string>";
    return typeOfNode.ToString() ?? "";
  }
}
