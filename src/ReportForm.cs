/*
 * Declares a form whose constructor calls InitializeComponent and whose Dispose frees the
 * components container when disposing; its fields hold labels, a RichTextBox, panels and an OK
 * button.
 */
using System.ComponentModel;
using System.Windows.Forms;

public sealed partial class ReportForm : Form
{
    public ReportForm()
    {
        InitializeComponent();
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    private IContainer components;
    private Label lblHead;
    private Label label1;
    private Label lblCaption;
    private RichTextBox rtfMsg;
    private Panel panel1;
    private Panel pnlBMsg;
    private Button btnOK;
    private Panel pnlHead;
    private Label lblNumber;
    private Panel pnlStyle;
}
