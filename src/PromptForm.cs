/*
 * Declares a form whose constructor calls InitializeComponent and whose Dispose frees the
 * components container; its fields hold labels, a text box, two buttons, panels and an isNew flag
 * that starts true.
 */
using System.ComponentModel;
using System.Windows.Forms;

public sealed partial class PromptForm : System.Windows.Forms.Form
{
    public PromptForm()
    {
        this.InitializeComponent();
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && (this.components != null))
        {
            this.components.Dispose();
        }
        base.Dispose(disposing);
    }

    private IContainer components;

    private Label lblTitle;

    private Label lblMessage;

    private Button btnOk;

    private Label lblInput;

    private TextBox txtInput;

    private bool isNew = true;

    private Panel pnlBody;

    private Panel pnlButtons;

    private Button btnCancel;

    private Panel pnlHead;

    private Label lblHead;

    private Panel pnlStyle;
}
