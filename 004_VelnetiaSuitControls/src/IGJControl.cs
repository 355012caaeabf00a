namespace Velnetia.Suit.Controls
{
    /// <summary>
    /// A control that a controller creates.
    /// </summary>
    public interface IGJControl
    {
    }
}
