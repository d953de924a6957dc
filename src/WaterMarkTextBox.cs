/*
 * A text box that shows a placeholder in its own color while it is unfocused and holds no input,
 * and shows the stored input otherwise. The real input is kept in _inputText rather than Text,
 * because Text holds the placeholder while the box is unfocused. Leaving the box copies Text into
 * _inputText, and entering it puts that input back. Control creation and every property setter
 * redraw the box through UpdateText.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace MinecraftSuperFlatEdit
{
    /// <summary>
    /// テキストボックスのウォーターマークを実装するコントロール
    /// </summary>
    public class WaterMarkTextBox : TextBox
    {
        private string _helpText = null;
        /// <summary>
        /// ウォーターマーク用テキスト
        /// </summary>
        public string HelpText
        {
            get { return this._helpText; }
            set { this._helpText = value; this.UpdateText(this.Focused); }
        }

        private Color _helpColor = Color.LightGray;
        /// <summary>
        /// ウォーターマークの文字色
        /// </summary>
        public Color HelpColor
        {
            get { return this._helpColor; }
            set { this._helpColor = value; this.UpdateText(this.Focused); }
        }

        /// <summary>
        /// Holds the input only while unfocused; during editing the live value is in Text until
        /// Leave copies it here.
        /// </summary>
        private string _inputText = null;

        /// <summary>
        /// 入力中のテキスト
        /// </summary>
        public string InputText
        {
            // フォーカス中は入力がまだ _inputText に保存されていないので Text を返す
            get { return this.Focused ? this.Text : this._inputText; }
            set { this._inputText = value; this.UpdateText(this.Focused); }
        }

        private Color _inputColor = SystemColors.WindowText;
        /// <summary>
        /// 入力中の文字色
        /// </summary>
        public Color InputColor
        {
            get { return this._inputColor; }
            set { this._inputColor = value; this.UpdateText(this.Focused); }
        }

        /// <summary>
        /// コントロールが作成されたことを通知します。
        /// </summary>
        protected override void OnCreateControl()
        {
            base.OnCreateControl();

            // Applies the initial placeholder or input state once the control exists.
            this.UpdateText(this.Focused);
        }

        /// <summary>
        /// System.Windows.Forms.TextBoxBase.Enter イベントを発生させます。
        /// </summary>
        /// <param name="e">イベント データを格納している System.EventArgs。</param>
        protected override void OnEnter(EventArgs e)
        {
            base.OnEnter(e);

            this.Text = this._inputText;
            this.UpdateText(true);
        }

        /// <summary>
        /// System.Windows.Forms.Control.Leave イベントを発生させます。
        /// </summary>
        /// <param name="e">イベント データを格納している System.EventArgs。</param>
        protected override void OnLeave(EventArgs e)
        {
            base.OnLeave(e);

            // Must come before UpdateText(false), which overwrites Text; without this step the
            // typed edit would be lost.
            this._inputText = this.Text;
            this.UpdateText(false);
        }

        /// <summary>
        /// テキストボックス内のテキストを更新する
        /// </summary>
        /// <param name="focused">フォーカスされているか</param>
        private void UpdateText(bool focused)
        {
            // For example, unfocused with _inputText "" shows HelpText in HelpColor, while focused
            // with "" shows empty text in InputColor.
            if (!focused && string.IsNullOrEmpty(this._inputText))
            {
                this.Text = this._helpText;
                this.ForeColor = this._helpColor;
            }
            else
            {
                this.Text = this._inputText;
                this.ForeColor = this._inputColor;
            }
        }
    }
}
