/// <summary>
/// A callback that receives one int index and returns nothing.
/// </summary>
public delegate void IntDelegate(int idx);
