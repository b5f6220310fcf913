using System;
using System.Windows.Forms;

public sealed partial class MainForm : Form
{
    private sealed class FormContext
    {
        public MainForm FormRef;
        /// <summary>
        /// Untyped and may be left null, so readers must check it and cast it.
        /// </summary>
        public object State;

        public FormContext()
        {
        }
    }

    private sealed class FormTextContext
    {
        public MainForm FormRef;
        public string Text;

        public FormTextContext()
        {
        }
    }

    /// <summary>
    /// Nothing here checks that StepValue is nonzero or that it points from StartValue toward
    /// EndValue.
    /// </summary>
    private sealed class LayoutContext
    {
        public MainForm Owner;
        public StockQuote Target;
        public double StartValue;
        public double EndValue;
        public double StepValue;

        public LayoutContext()
        {
        }
    }

    private sealed class LabelContext
    {
        public string Label;
        public MainForm Owner;

        public LabelContext()
        {
        }
    }

    /// <summary>
    /// This is a value type, so each assignment copies it, and both fields start at zero.
    /// </summary>
    public struct LastInputInfo
    {
        public uint Id;
        public int Index;
    }
}
