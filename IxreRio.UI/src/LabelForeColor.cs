/*
 * Text colour options for labels: AsDesign or one of three fixed colours.
 */
namespace IxreRio.UI
{
    public enum LabelForeColor
    {
        AsDesign,
        Black,
        Red,
        Green
    }
}
