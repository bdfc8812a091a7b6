/*
 * Runs a settings dialog whose preview refresh and color reset are done by callbacks the owner
 * assigns. Load clears the apply and loaded flags and then marks the form loaded. The OK and
 * Cancel handlers set m_bApply before closing, and Reset calls the reset callback and then the
 * preview callback.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace AtomMediaVisualizer
{
   public class OptionsForm : System.Windows.Forms.Form
   {
      public FontDialog fontDialogMain;
      private ColorDialog colorDialogMain;
      private ToolTip toolTipHelper;
      private Button buttonBackClear, buttonForeClear, buttonBackPartly, buttonForePartly;
      private Button buttonBackFinished, buttonForeFinished;
      private Button buttonFont, buttonOK, buttonCancel, buttonReset;

      // The list colours being edited; each is kept in (and shown by) its button's BackColor
      public Color m_ColorBackClear { get { return buttonBackClear.BackColor; } set { buttonBackClear.BackColor = value; } }
      public Color m_ColorForeClear { get { return buttonForeClear.BackColor; } set { buttonForeClear.BackColor = value; } }
      public Color m_ColorBackPartly { get { return buttonBackPartly.BackColor; } set { buttonBackPartly.BackColor = value; } }
      public Color m_ColorForePartly { get { return buttonForePartly.BackColor; } set { buttonForePartly.BackColor = value; } }
      public Color m_ColorBackFinished { get { return buttonBackFinished.BackColor; } set { buttonBackFinished.BackColor = value; } }
      public Color m_ColorForeFinished { get { return buttonForeFinished.BackColor; } set { buttonForeFinished.BackColor = value; } }

      private System.ComponentModel.IContainer components;

      public bool m_bApply;
      public UpdatePreviewFunction m_UpdatePreviewFunction;
      public ResetColorsFunction m_ResetColorsFunction;
      public bool m_bFormLoaded;

      public OptionsForm()
      {
         // If InitializeComponent throws, the finally block disposes the partly built form so its
         // components are not left alive.
         bool bConstructed = false;
         try
         {
            m_bFormLoaded = false;

            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            m_UpdatePreviewFunction = null;
            bConstructed = true;
         }
         finally
         {
            if (!bConstructed)
               base.Dispose(true);
         }
      }

      #region Windows Form Designer generated code
      /// <summary>
      /// Required method for Designer support - do not modify
      /// </summary>
      public void InitializeComponent()
      {
         this.components = new System.ComponentModel.Container();
         this.fontDialogMain = new System.Windows.Forms.FontDialog();
         this.colorDialogMain = new System.Windows.Forms.ColorDialog();
         this.toolTipHelper = new System.Windows.Forms.ToolTip(this.components);
         this.SuspendLayout();
         // 
         // one row a colour: its name and a button showing it
         // 
         this.buttonBackClear = AddColorRow(0, "Фон: не измерена");
         this.buttonForeClear = AddColorRow(1, "Текст: не измерена");
         this.buttonBackPartly = AddColorRow(2, "Фон: измерена частично");
         this.buttonForePartly = AddColorRow(3, "Текст: измерена частично");
         this.buttonBackFinished = AddColorRow(4, "Фон: измерена");
         this.buttonForeFinished = AddColorRow(5, "Текст: измерена");
         // 
         // buttonFont, buttonOK, buttonCancel, buttonReset
         // 
         this.buttonFont = AddButton("Шрифт...", new System.Drawing.Point(24, 330), this.buttonFont_Click);
         this.buttonReset = AddButton("Сброс", new System.Drawing.Point(24, 500), this.buttonReset_Click);
         this.buttonOK = AddButton("OK", new System.Drawing.Point(330, 500), this.buttonOK_Click);
         this.buttonCancel = AddButton("Отмена", new System.Drawing.Point(460, 500), this.buttonCancel_Click);
         this.AcceptButton = this.buttonOK;
         this.CancelButton = this.buttonCancel;
         // 
         // fontDialogMain
         // 
         this.fontDialogMain.Font = new System.Drawing.Font("Microsoft Sans Serif", 24F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
         this.fontDialogMain.MaxSize = 72;
         this.fontDialogMain.MinSize = 8;
         // 
         // OptionsForm
         // 
         this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
         this.ClientSize = new System.Drawing.Size(606, 550);
         this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
         this.Margin = new System.Windows.Forms.Padding(4);
         this.Name = "OptionsForm";
         this.ShowIcon = false;
         this.ShowInTaskbar = false;
         this.Text = "Настройки списка проб";
         this.Load += new System.EventHandler(this.OptionsForm_Load);
         this.ResumeLayout(false);
      }
      #endregion

      private System.Windows.Forms.Button AddButton(string text, System.Drawing.Point location, System.EventHandler click)
      {
         System.Windows.Forms.Button button = new System.Windows.Forms.Button();
         button.Location = location;
         button.Size = new System.Drawing.Size(120, 30);
         button.Text = text;
         button.Click += click;
         this.Controls.Add(button);
         return button;
      }

      private System.Windows.Forms.Button AddColorRow(int row, string text)
      {
         System.Windows.Forms.Label label = new System.Windows.Forms.Label();
         label.Location = new System.Drawing.Point(24, 24 + row * 48);
         label.Size = new System.Drawing.Size(300, 30);
         label.Text = text;
         label.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
         this.Controls.Add(label);
         System.Windows.Forms.Button button = AddButton("", new System.Drawing.Point(330, 24 + row * 48), this.buttonColor_Click);
         button.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
         return button;
      }

      private void buttonColor_Click(object sender, System.EventArgs e)
      {
         System.Windows.Forms.Button button = (System.Windows.Forms.Button)sender;
         colorDialogMain.Color = button.BackColor;
         if (colorDialogMain.ShowDialog(this) != DialogResult.OK)
            return;
         button.BackColor = colorDialogMain.Color;
         SyncOptions();
      }

      private void buttonFont_Click(object sender, System.EventArgs e)
      {
         if (fontDialogMain.ShowDialog(this) == DialogResult.OK)
            SyncOptions();
      }

      private void OptionsForm_Load(object sender, System.EventArgs e)
      {
         m_bFormLoaded = false;

         m_bApply = false;

         // m_bFormLoaded is still false at this point, so this call does not invoke the preview
         // callback.
         SyncOptions();

         m_bFormLoaded = true;
      }

      public void SyncOptions()
      {
         // The callback runs only after Load has finished and only when one has been assigned.
         if ((m_UpdatePreviewFunction != null) && m_bFormLoaded)
            m_UpdatePreviewFunction();
      }

      private void buttonOK_Click(object sender, System.EventArgs e)
      {
         m_bApply = true;
         Close();
      }

      private void buttonCancel_Click(object sender, System.EventArgs e)
      {
         m_bApply = false;
         Close();
      }

      private void buttonReset_Click(object sender, System.EventArgs e)
      {
         // Colors are reset before syncing so the preview shows the reset values.
         ResetColors();
         SyncOptions();
      }

      private void ResetColors()
      {
         if (m_ResetColorsFunction != null)
            m_ResetColorsFunction();
      }

      protected override void Dispose(bool bDisposing)
      {
         if (bDisposing)
         {
            // The finally block makes sure the base form is disposed even if disposing the
            // components throws.
            try
            {
               if (components != null)
                  components.Dispose();
            }
            finally
            {
               base.Dispose(bDisposing);
            }
         }
         else
         {
            base.Dispose(bDisposing);
         }
      }
   }
}
