namespace FenraNo.CustomControls
{
    #region enumerator

    /// <summary>
    /// Visuelle Pattern des <see cref="SiCButton"/>.
    /// </summary>
    public enum SiEStylePatternButton
    {
        Default
    }

    /// <summary>
    /// Visuelle Pattern der <see cref="SiCCheckBox"/>.
    /// </summary>
    public enum SiEStylePatternCheckBox
    {
        Default
    }

    /// <summary>
    /// Visuelle Pattern des <see cref="SiCExpander"/>.
    /// </summary>
    public enum SiEStylePatternExpander
    {
        Default
    }

    /// <summary>
    /// Visuelle Pattern der <see cref="SiCTextBox"/>.
    /// </summary>
    public enum SiEStylePatternTextBox
    {
        Default
    }

    /// <summary>
    /// Eingabe-Pattern der <see cref="SiCTextBox"/>: Default lässt jede Eingabe zu, IntOnly und
    /// FloatOnly nur Zahlen.
    /// </summary>
    public enum SiEInputPatternTextBox
    {
        Default,
        IntOnly,
        FloatOnly
    }

    /// <summary>
    /// Richtung, in die ein Pfeil wie der des <see cref="SiCExpandArrow"/> zeigt; None zeigt keinen.
    /// </summary>
    public enum SiEConnectorDirection
    {
        None,
        Left,
        Up,
        Right,
        Down
    }

    #endregion
}
