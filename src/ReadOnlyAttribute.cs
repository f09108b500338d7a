using UnityEngine;

/// <summary>
/// Inspector上で参照のみを許可
/// </summary>
public class ReadOnlyAttribute : PropertyAttribute
{
}
