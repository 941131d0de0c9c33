using System;

namespace galmezo.controls
{
    /// <summary>
    /// The control that GeneralEditWithRollDownControl rolls down. The library's caller implements
    /// it with a UserControl of its own, which already has Text and TextChanged.
    /// </summary>
    public interface IRollDownControl
    {
        event EventHandler CloseRollDown;
        event EventHandler TextChanged;
        event EventHandler ShowPopUp;
        string Text { get; set; }
    }
}
