using UnityEngine;
using UnityEngine.UI;
using System;
using CrossPlayData;
using CrossUserData;
using CrossUserData.Extenstions;

/// <summary>
/// ステージ
/// </summary>
public class Stage {

  /// <summary>
  /// ステージ番号
  /// </summary>
  /// <value>The identifier.</value>
  public int Index { get; private set; }
}
