using System.Drawing;
using System.Windows.Forms;

public sealed partial class PromptForm
{
    private void InitializeComponent()
    {
        this.components = new System.ComponentModel.Container();
        this.pnlHead = new Panel();
        this.lblHead = new Label();
        this.pnlStyle = new Panel();
        this.pnlBody = new Panel();
        this.lblTitle = new Label();
        this.lblMessage = new Label();
        this.lblInput = new Label();
        this.txtInput = new TextBox();
        this.pnlButtons = new Panel();
        this.btnOk = new Button();
        this.btnCancel = new Button();
        this.pnlHead.SuspendLayout();
        this.pnlBody.SuspendLayout();
        this.pnlButtons.SuspendLayout();
        this.SuspendLayout();
        // 
        // pnlHead
        // 
        this.pnlHead.BackColor = SystemColors.GradientActiveCaption;
        this.pnlHead.Controls.Add(this.lblHead);
        this.pnlHead.Dock = DockStyle.Top;
        this.pnlHead.Name = "pnlHead";
        this.pnlHead.Size = new Size(360, 28);
        // 
        // lblHead
        // 
        this.lblHead.Dock = DockStyle.Fill;
        this.lblHead.Font = new Font(this.Font, FontStyle.Bold);
        this.lblHead.Name = "lblHead";
        this.lblHead.TextAlign = ContentAlignment.MiddleLeft;
        // 
        // pnlStyle
        // 
        this.pnlStyle.BackColor = SystemColors.Highlight;
        this.pnlStyle.Dock = DockStyle.Top;
        this.pnlStyle.Name = "pnlStyle";
        this.pnlStyle.Size = new Size(360, 3);
        // 
        // pnlBody
        // 
        this.pnlBody.Controls.Add(this.txtInput);
        this.pnlBody.Controls.Add(this.lblInput);
        this.pnlBody.Controls.Add(this.lblMessage);
        this.pnlBody.Controls.Add(this.lblTitle);
        this.pnlBody.Dock = DockStyle.Fill;
        this.pnlBody.Name = "pnlBody";
        // 
        // lblTitle
        // 
        this.lblTitle.Font = new Font(this.Font, FontStyle.Bold);
        this.lblTitle.Location = new Point(12, 8);
        this.lblTitle.Name = "lblTitle";
        this.lblTitle.Size = new Size(336, 18);
        // 
        // lblMessage
        // 
        this.lblMessage.Location = new Point(12, 28);
        this.lblMessage.Name = "lblMessage";
        this.lblMessage.Size = new Size(336, 32);
        // 
        // lblInput
        // 
        this.lblInput.Location = new Point(12, 64);
        this.lblInput.Name = "lblInput";
        this.lblInput.Size = new Size(336, 16);
        // 
        // txtInput
        // 
        this.txtInput.Location = new Point(12, 82);
        this.txtInput.Name = "txtInput";
        this.txtInput.Size = new Size(336, 20);
        this.txtInput.TabIndex = 0;
        // 
        // pnlButtons
        // 
        this.pnlButtons.Controls.Add(this.btnOk);
        this.pnlButtons.Controls.Add(this.btnCancel);
        this.pnlButtons.Dock = DockStyle.Bottom;
        this.pnlButtons.Name = "pnlButtons";
        this.pnlButtons.Size = new Size(360, 36);
        // 
        // btnOk
        // 
        this.btnOk.DialogResult = DialogResult.OK;
        this.btnOk.Location = new Point(192, 6);
        this.btnOk.Name = "btnOk";
        this.btnOk.Size = new Size(75, 23);
        this.btnOk.TabIndex = 1;
        this.btnOk.Text = "OK";
        // 
        // btnCancel
        // 
        this.btnCancel.DialogResult = DialogResult.Cancel;
        this.btnCancel.Location = new Point(273, 6);
        this.btnCancel.Name = "btnCancel";
        this.btnCancel.Size = new Size(75, 23);
        this.btnCancel.TabIndex = 2;
        this.btnCancel.Text = "Cancel";
        // 
        // PromptForm
        // 
        this.AcceptButton = this.btnOk;
        this.CancelButton = this.btnCancel;
        this.ClientSize = new Size(360, 180);
        this.Controls.Add(this.pnlBody);
        this.Controls.Add(this.pnlButtons);
        this.Controls.Add(this.pnlStyle);
        this.Controls.Add(this.pnlHead);
        this.FormBorderStyle = FormBorderStyle.FixedDialog;
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = "PromptForm";
        this.StartPosition = FormStartPosition.CenterParent;
        this.pnlHead.ResumeLayout(false);
        this.pnlBody.ResumeLayout(false);
        this.pnlBody.PerformLayout();
        this.pnlButtons.ResumeLayout(false);
        this.ResumeLayout(false);
    }
}
