/*
 * Gives tool-window forms a layout that survives restarts. SaveLayout writes the bounds to a
 * per-form file under the startup folder whenever the form moves, ends a resize or is hidden. On
 * Load, RestoreLayout reads them back, or falls back to placements derived from Owner. The
 * suppressSave flag keeps saving off until a restore completes, and Escape or the closing handler
 * can hide a form instead of closing it. File work runs under SyncLock.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using System.Drawing;

public class BaseForm : System.Windows.Forms.Form
{
    public BaseForm()
    {
        this.InitializeComponent();
    }

    /// <summary>
    /// A close caused by the MDI parent closing is always cancelled; otherwise, when
    /// MainForm.IsFirstRun is true, the close is cancelled, the layout saved and the form hidden.
    /// </summary>
    protected void OnFormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
    {
        if (e.CloseReason == System.Windows.Forms.CloseReason.MdiFormClosing)
        {
            e.Cancel = true;
        }
        else
        {
            if (MainForm.IsFirstRun)
            {
                e.Cancel = true;
                SaveLayout();
                // Hide raises VisibleChanged, which calls SaveLayout and locks SyncLock again on
                // the same thread; lock is reentrant, so this does not block.
                lock (SyncLock)
                {
                    Hide();
                }
            }
        }
    }

    protected void SaveLayout()
    {
        if (!suppressSave)
        {
            try
            {
                lock (SyncLock)
                {
                    if (!Directory.Exists(System.Windows.Forms.Application.StartupPath + (StringDecoder.sw(-2060329852))))
                    {
                        Directory.CreateDirectory(Application.StartupPath + (StringDecoder.sw(-2060329852)));
                    }
                    // There is one file per form Name, so differently named forms keep separate
                    // layouts; FileMode.Create truncates any earlier content.
                    FileStream fileStream = new FileStream(Application.StartupPath + (StringDecoder.sw(-2060329804)) + Name + (StringDecoder.sw(-2060329819)), FileMode.Create, FileAccess.Write);
                    StreamWriter streamWriter = new StreamWriter(fileStream);
                    // RestoreLayout expects this first line to split on commas into Left, Top,
                    // Width and Height, in that order.
                    streamWriter.WriteLine(StringDecoder.sw(-2060329776), Left, Top, Width, Height);
                    streamWriter.Close();
                    fileStream.Close();
                }
            }
            catch
            {
            }
        }
    }

    public void RestoreLayout()
    {
        // Set before any bound is assigned, because each assignment below can raise
        // LocationChanged, which would call SaveLayout with partly restored values.
        this.suppressSave = true;
        lock (this.SyncLock)
        {
            try
            {
                if (!System.IO.Directory.Exists(System.Windows.Forms.Application.StartupPath + (StringDecoder.sw(-2060329852))))
                {
                    System.IO.Directory.CreateDirectory(System.Windows.Forms.Application.StartupPath + (StringDecoder.sw(-2060329852)));
                }
                string text = System.Windows.Forms.Application.StartupPath + (StringDecoder.sw(-2060329804)) + this.Name + (StringDecoder.sw(-2060329819));
                if (File.Exists(text))
                {
                    FileStream fileStream = new FileStream(text, FileMode.Open, FileAccess.Read);
                    StreamReader streamReader = new StreamReader(fileStream);
                    try
                    {
                        string[] array = streamReader.ReadLine().Split(new char[]
                        {
                                ','
                        });
                        // If a field is missing or not a number, Convert throws and the rest is
                        // skipped: for 10,20,x,40, Left and Top become 10 and 20 but Width and
                        // Height stay as they were.
                        Left = Convert.ToInt32(array[0]);
                        Top = Convert.ToInt32(array[1]);
                        Width = Convert.ToInt32(array[2]);
                        Height = Convert.ToInt32(array[3]);
                        Location = new System.Drawing.Point(Convert.ToInt32(array[0]), Convert.ToInt32(array[1]));
                    }
                    catch (Exception ex)
                    {
                        ex.ToString();
                    }
                    streamReader.Close();
                    fileStream.Close();
                }
                else
                {
                    // With no saved file, four named forms are placed relative to Owner; for an
                    // owner of 1000 by 800, the first is 700 by 560 at 0,0, the second starts at
                    // top 562, and the last two sit at left 705 with tops 0 and 325.
                    if (Name == StringDecoder.sw(-2060329782))
                    {
                        Width = (int)(Owner.Width * 0.7);
                        Top = 0;
                        Left = 0;
                        Height = (int)(Owner.Height * 0.7);
                    }
                    if (Name == StringDecoder.sw(-2060329736))
                    {
                        Width = (int)(Owner.Width * 0.7);
                        Top = (int)(Owner.Height * 0.7) + 2;
                        Left = 0;
                    }
                    if (Name == StringDecoder.sw(-2060329747))
                    {
                        Top = 0;
                        Left = (int)(Owner.Width * 0.7) + 5;
                    }
                    if (Name == StringDecoder.sw(-2060336357))
                    {
                        Top = (int)(Owner.Height * 0.4) + 5;
                        Left = (int)(Owner.Width * 0.7) + 5;
                    }
                }
            }
            catch
            {
            }
        }
        suppressSave = false;
    }

    protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
    {
        // Escape saves the layout, then four named forms close, two pass the key to base handling,
        // and any other form hides and returns true so the key counts as handled.
        if (keyData == Keys.Escape)
        {
            SaveLayout();
            if (Name == StringDecoder.sw(-2060331124) || Name == StringDecoder.sw(-2060336383) || Name == StringDecoder.sw(-2060336329) || Name == StringDecoder.sw(-2060336346))
            {
                Close();
                return true;
            }
            if (Name == StringDecoder.sw(-2060329782) || Name == StringDecoder.sw(-2060329736))
            {
                return base.ProcessCmdKey(ref msg, keyData);
            }
            lock (SyncLock)
            {
                Hide();
            }
            return true;
        }
        else
        {
            return base.ProcessCmdKey(ref msg, keyData);
        }
    }

    /// <summary>
    /// Sets a text box from AppState.inputState: two values show AppState.savedText read-only,
    /// three make it editable without changing its text, and every other value, including the one
    /// tested on its own, empties it read-only. A null text box or a null button is skipped
    /// independently.
    /// </summary>
    protected void ApplyInputState(TextBox textBox, System.Windows.Forms.Button button)
    {
        if (textBox != null)
        {
            string text = AppState.inputState;
            if (text == StringDecoder.sw(-2060336304) || text == StringDecoder.sw(-2060336296))
            {
                textBox.Text = AppState.savedText;
                textBox.ReadOnly = true;
            }
            else
            {
                if (text == StringDecoder.sw(-2060331942) || text == StringDecoder.sw(-2060336320) || text == StringDecoder.sw(-2060336312))
                {
                    textBox.ReadOnly = false;
                }
                else
                {
                    if (text == StringDecoder.sw(-2060336272))
                    {
                        textBox.Text = string.Empty;
                        textBox.ReadOnly = true;
                    }
                    else
                    {
                        textBox.Text = string.Empty;
                        textBox.ReadOnly = true;
                    }
                }
            }
        }
        if (button != null)
        {
            button.ForeColor = BuildConfig.ButtonColors.ForeColor;
            button.BackColor = BuildConfig.ButtonColors.BackColor;
        }
    }

    private void BaseForm_Load(object sender, System.EventArgs e)
    {
        // Restores only if the form is visible at Load; otherwise suppressSave stays true and
        // SaveLayout does nothing until RestoreLayout is called.
        if (Visible)
        {
            RestoreLayout();
        }
    }

    private void BaseForm_VisibleChanged(object sender, System.EventArgs e)
    {
        if (!Visible)
        {
            SaveLayout();
        }
    }

    private void BaseForm_ResizeEnd(object sender, System.EventArgs e)
    {
        SaveLayout();
    }

    private void BaseForm_LocationChanged(object sender, System.EventArgs e)
    {
        SaveLayout();
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        this.SuspendLayout();
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.ClientSize = new System.Drawing.Size(301, 236);
        this.Font = new System.Drawing.Font(StringDecoder.sw(-2060332430), 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
        this.KeyPreview = true;
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = StringDecoder.sw(-2060336264);
        this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
        this.Text = StringDecoder.sw(-2060336264);
        this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OnFormClosing);
        this.Load += new System.EventHandler(this.BaseForm_Load);
        this.ResizeEnd += new System.EventHandler(this.BaseForm_ResizeEnd);
        this.LocationChanged += new System.EventHandler(this.BaseForm_LocationChanged);
        this.VisibleChanged += new System.EventHandler(this.BaseForm_VisibleChanged);
        this.ResumeLayout(false);
    }

    private IContainer components;

    public new MainForm Owner;

    public object SyncLock = new object();

    private bool suppressSave = true;
}
