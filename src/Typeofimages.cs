/// <summary>
/// Short-backed enum with four values from 1 to 4, so its default value, zero, matches none of
/// them.
/// </summary>
public enum Typeofimages : short
{
    BMF = 1,
    THOMSON = 2,
    MBF = 3,
    TST = 4
}
