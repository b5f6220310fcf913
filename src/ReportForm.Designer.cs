using System.Drawing;
using System.Windows.Forms;

public sealed partial class ReportForm
{
    private void InitializeComponent()
    {
        this.components = new System.ComponentModel.Container();
        this.pnlHead = new Panel();
        this.lblHead = new Label();
        this.lblNumber = new Label();
        this.pnlStyle = new Panel();
        this.panel1 = new Panel();
        this.label1 = new Label();
        this.lblCaption = new Label();
        this.rtfMsg = new RichTextBox();
        this.pnlBMsg = new Panel();
        this.btnOK = new Button();
        this.pnlHead.SuspendLayout();
        this.panel1.SuspendLayout();
        this.pnlBMsg.SuspendLayout();
        this.SuspendLayout();
        // 
        // pnlHead
        // 
        this.pnlHead.BackColor = SystemColors.GradientActiveCaption;
        this.pnlHead.Controls.Add(this.lblHead);
        this.pnlHead.Controls.Add(this.lblNumber);
        this.pnlHead.Dock = DockStyle.Top;
        this.pnlHead.Name = "pnlHead";
        this.pnlHead.Size = new Size(420, 28);
        // 
        // lblHead
        // 
        this.lblHead.Dock = DockStyle.Fill;
        this.lblHead.Font = new Font(this.Font, FontStyle.Bold);
        this.lblHead.Name = "lblHead";
        this.lblHead.TextAlign = ContentAlignment.MiddleLeft;
        // 
        // lblNumber
        // 
        this.lblNumber.Dock = DockStyle.Right;
        this.lblNumber.Name = "lblNumber";
        this.lblNumber.Size = new Size(60, 28);
        this.lblNumber.TextAlign = ContentAlignment.MiddleRight;
        // 
        // pnlStyle
        // 
        this.pnlStyle.BackColor = SystemColors.Highlight;
        this.pnlStyle.Dock = DockStyle.Top;
        this.pnlStyle.Name = "pnlStyle";
        this.pnlStyle.Size = new Size(420, 3);
        // 
        // panel1
        // 
        this.panel1.Controls.Add(this.rtfMsg);
        this.panel1.Controls.Add(this.lblCaption);
        this.panel1.Controls.Add(this.label1);
        this.panel1.Dock = DockStyle.Fill;
        this.panel1.Name = "panel1";
        this.panel1.Padding = new Padding(8);
        // 
        // label1
        // 
        this.label1.Dock = DockStyle.Top;
        this.label1.Name = "label1";
        this.label1.Size = new Size(404, 18);
        // 
        // lblCaption
        // 
        this.lblCaption.Dock = DockStyle.Top;
        this.lblCaption.Font = new Font(this.Font, FontStyle.Bold);
        this.lblCaption.Name = "lblCaption";
        this.lblCaption.Size = new Size(404, 18);
        // 
        // rtfMsg
        // 
        this.rtfMsg.Dock = DockStyle.Fill;
        this.rtfMsg.Name = "rtfMsg";
        this.rtfMsg.ReadOnly = true;
        this.rtfMsg.TabIndex = 1;
        // 
        // pnlBMsg
        // 
        this.pnlBMsg.Controls.Add(this.btnOK);
        this.pnlBMsg.Dock = DockStyle.Bottom;
        this.pnlBMsg.Name = "pnlBMsg";
        this.pnlBMsg.Size = new Size(420, 36);
        // 
        // btnOK
        // 
        this.btnOK.DialogResult = DialogResult.OK;
        this.btnOK.Location = new Point(333, 6);
        this.btnOK.Name = "btnOK";
        this.btnOK.Size = new Size(75, 23);
        this.btnOK.TabIndex = 0;
        this.btnOK.Text = "OK";
        // 
        // ReportForm
        // 
        this.AcceptButton = this.btnOK;
        this.CancelButton = this.btnOK;
        this.ClientSize = new Size(420, 300);
        this.Controls.Add(this.panel1);
        this.Controls.Add(this.pnlBMsg);
        this.Controls.Add(this.pnlStyle);
        this.Controls.Add(this.pnlHead);
        this.MinimizeBox = false;
        this.Name = "ReportForm";
        this.StartPosition = FormStartPosition.CenterParent;
        this.pnlHead.ResumeLayout(false);
        this.panel1.ResumeLayout(false);
        this.pnlBMsg.ResumeLayout(false);
        this.ResumeLayout(false);
    }
}
