/// <summary>
/// An enumeration with no named members; it declares no values.
/// </summary>
public enum BikeType
{
}
