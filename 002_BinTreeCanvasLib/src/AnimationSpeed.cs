namespace BinTreeCanvasLib;

/// <summary>
/// Step of the traversal animation: the value is the delay between steps in milliseconds.
/// </summary>
public enum AnimationSpeed
{
  /// <summary>Каждый шаг ждёт нажатия клавиши в консоли.</summary>
  KEY_PRESS = -1,
  /// <summary>Без задержки.</summary>
  NONE = 0
}
