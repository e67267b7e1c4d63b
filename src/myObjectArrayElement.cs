/// <summary>
/// Holds a category, a purpose, two float thresholds and a horizontal flag, all five set together
/// by the constructor.
/// </summary>
class myObjectArrayElement
{
    public string category;
    public string purpose;
    public float trashold_Rw;
    public float trashold_Lnw;
    public bool horizontal;
    /// <summary>
    /// Resets strings to a single space rather than empty, both thresholds to zero, and horizontal
    /// to true.
    /// </summary>
    public void ToDefault()
    {
        category = " ";
        purpose = " ";
        trashold_Rw = 0;
        trashold_Lnw = 0;
        horizontal = true;
    }
    public myObjectArrayElement(string c, string p, float t1, float t2, bool h)
    {
        category = c;
        purpose = p;
        trashold_Rw = t1;
        trashold_Lnw = t2;
        horizontal = h;
    }
}
