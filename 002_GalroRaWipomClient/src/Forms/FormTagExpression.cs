/*
 * Implements a modal dialog for building a user-defined expression over a device's tags, stored as
 * a flat array of short tokens. On load it lists the device tags outside the expression register
 * range and, if an expression was supplied, either shows it or wipes it when invalid. The tag and
 * operator buttons each append one token at _Index and echo it into the text box.
 * UpdateButtonsStateFor then enables only the kind of token allowed next, so tags and operators
 * alternate. After each change, Save is enabled only while the device configuration accepts the
 * expression.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using GalroRa.Wipom.Configuration;
using GalroRa.Wipom.Constants;

namespace GalroRa.WipomClient.Forms
{
	public class FormTagExpression : Form
	{
		/// <summary>
		/// Names which token kind may be appended next; it picks the button set and the expression
		/// box colour.
		/// </summary>
		private enum NextExpressionItem
		{
			Any,
			Nothing,
			Tag,
			Operation,
		}

		/// <summary>
		/// Count of tokens written so far, which is also the array slot the next button click
		/// writes to.
		/// </summary>
		private int _Index = 0;
		private readonly DeviceConfiguration _DevCfg;
		/// <summary>
		/// Set by the caller before the form loads; the handlers edit its Expression array in
		/// place, so the caller reads the result from the same object.
		/// </summary>
		public UserDefinedExpression Expression;

		private IContainer components;
		private TextBox _ctrlExpressionLabel;
		private Button _btnSave;
		private Button _btnCancel;
		private ListBox _ctrlTagList;
		private Button _btnAND;
		private Button _btnOR;
		private GroupBox groupBox1;
		private Label label1;
		private Label label2;
		private Button _btnAddTag;
		private Button _btnClear;
		private Button _btnMUL;
		private Button _btnDIV;
		private Button _btnADD;
		private Button _btnSUB;

		public FormTagExpression(DeviceConfiguration devCfg)
		{
			InitializeComponent();
			_DevCfg = devCfg;
		}

		private void FormTagExpression_Load(object sender, EventArgs e)
		{
			// Загрузка списка конфигурируемых тегов устройства
			// Исключаются системные теги типа выражений 
			foreach (var t in _DevCfg.Tags)
			{
				// Tags whose Addr lies in the user-defined expression range are hidden, so an
				// expression cannot reference expression tags.
				if (t.Addr >= ModbusMap.WRTU_MB_USER_DEFINED_EXPRESSION_FIRST && t.Addr <= ModbusMap.WRTU_MB_USER_DEFINED_EXPRESSION_FLOAT_LAST)
					continue;
				_ctrlTagList.Items.Add(t.Name);
			}

			if (Expression != null) // режим редактирования выражения
			{
				if (_DevCfg.IsUserExpressionValid(Expression))
				{
					_ctrlExpressionLabel.Text = _DevCfg.UserExpressionToString(Expression);
					_ctrlExpressionLabel.BackColor = Config.GoodStateBackColor;

					// Следующий элемент - после выражения - НЕ ТЭГ
					UpdateButtonsStateFor(NextExpressionItem.Operation);

					// считаем сколько символов
					var len = 0;
					// Counts the tokens before the first zero entry, e.g. tokens {tag, AND, tag,
					// 0, …} stop with _Index = 3, so the next click writes slot 3.
					while (Expression.Expression[len++] != 0)
						_Index++;

					// A loaded expression that already holds 19 or more tokens cannot be extended,
					// so every add button is disabled.
					if (_Index >= 19)
						UpdateButtonsStateFor(NextExpressionItem.Nothing);
				}
				else // выражение неверное
				{
					// An invalid expression is discarded: every slot is reset to NONE and _Index
					// stays 0, so editing starts again from an empty array.
					for (var i = 0; i < Expression.Expression.Length; i++)
						Expression.Expression[i] = (short) UserExpressionTokens.NONE;
					// Cleared, the expression is invalid, so saving is blocked until tokens are
					// added.
					_btnSave.Enabled = false;
					// Следующий элемент в выражении - тег: 
					UpdateButtonsStateFor(NextExpressionItem.Tag);
				}
			}
		}

		/// <summary>
		/// The four cases are independent ifs, and callers apply Operation or Tag first and Nothing
		/// second, so Nothing wins at the length limit. Only Operation and Tag change the box
		/// colour: green after a tag, red while a tag is still required.
		/// </summary>
		private void UpdateButtonsStateFor(NextExpressionItem nextItem)
		{
			// в новом выражении - следующий элемент - любой; в частности может быть тегом или любым оператором 
			if (nextItem == NextExpressionItem.Any)
			{
				_btnAddTag.Enabled = true;
				_btnAND.Enabled = true;
				_btnOR.Enabled = true;
				_btnDIV.Enabled = true;
				_btnMUL.Enabled = true;
				_btnADD.Enabled = true;
				_btnSUB.Enabled = true;
			}

			if (nextItem == NextExpressionItem.Nothing)
			{
				_btnAddTag.Enabled = false;
				_btnAND.Enabled = false;
				_btnOR.Enabled = false;
				_btnDIV.Enabled = false;
				_btnMUL.Enabled = false;
				_btnADD.Enabled = false;
				_btnSUB.Enabled = false;
			}

			// после тега - следующий элемент - любой арифметический ил логический оператор 
			if (nextItem == NextExpressionItem.Operation)
			{
				_btnAddTag.Enabled = false;
				_btnAND.Enabled = true;
				_btnOR.Enabled = true;
				_btnDIV.Enabled = true;
				_btnMUL.Enabled = true;
				_btnADD.Enabled = true;
				_btnSUB.Enabled = true;
				_ctrlExpressionLabel.BackColor = Config.GoodStateBackColor;
			}

			// после логического или арифметического оператора - следующий элемент - обязательно тег
			if (nextItem == NextExpressionItem.Tag)
			{
				_btnAddTag.Enabled = true;
				_btnAND.Enabled = false;
				_btnOR.Enabled = false;
				_btnDIV.Enabled = false;
				_btnMUL.Enabled = false;
				_btnADD.Enabled = false;
				_btnSUB.Enabled = false;
				_ctrlExpressionLabel.BackColor = Config.BadStateBackColor;
			}
		}

		private void AddTag_OnClick(object sender, EventArgs e)
		{
			// Looks the tag up by its displayed name and takes the first match; with no list
			// selection nothing matches and the click is ignored.
			var tag = _DevCfg.Tags.FirstOrDefault(t => t.Name == (string) _ctrlTagList.SelectedItem);
			if (tag == null)
				return;

			_ctrlExpressionLabel.Text += " [" + tag.Name + "] ";
			// The tag's Id, not its name, is stored as the token.
			Expression.Expression[_Index] = (short) tag.Id;
			_Index++;

			UpdateButtonsStateFor(NextExpressionItem.Operation);
			if (_Index >= 19)
				UpdateButtonsStateFor(NextExpressionItem.Nothing);
			// Validity is rechecked after every token, so Save tracks the expression as it stands,
			// not the button state.
			_btnSave.Enabled = _DevCfg.IsUserExpressionValid(Expression);
		}

		/// <summary>
		/// Each operator handler follows the same pattern as AddTag_OnClick but writes its own
		/// token constant and forces a tag to be next.
		/// </summary>
		private void AddAND_OnClick(object sender, EventArgs e)
		{
			_ctrlExpressionLabel.Text += " [AND] ";
			Expression.Expression[_Index] = (short) UserExpressionTokens.AND;
			_Index++;

			UpdateButtonsStateFor(NextExpressionItem.Tag);
			if (_Index >= 19)
				UpdateButtonsStateFor(NextExpressionItem.Nothing);
			_btnSave.Enabled = _DevCfg.IsUserExpressionValid(Expression);
		}

		private void AddOR_OnClick(object sender, EventArgs e)
		{
			_ctrlExpressionLabel.Text += " [OR] ";
			Expression.Expression[_Index] = (short) UserExpressionTokens.OR;
			_Index++;

			UpdateButtonsStateFor(NextExpressionItem.Tag);
			if (_Index >= 19)
				UpdateButtonsStateFor(NextExpressionItem.Nothing);
			_btnSave.Enabled = _DevCfg.IsUserExpressionValid(Expression);
		}

		private void AddMUL_OnClick(object sender, EventArgs e)
		{
			_ctrlExpressionLabel.Text += " * ";
			Expression.Expression[_Index] = (short) UserExpressionTokens.MUL;
			_Index++;

			UpdateButtonsStateFor(NextExpressionItem.Tag);
			if (_Index >= 19)
				UpdateButtonsStateFor(NextExpressionItem.Nothing);
			_btnSave.Enabled = _DevCfg.IsUserExpressionValid(Expression);
		}

		private void AddDIV_OnClick(object sender, EventArgs e)
		{
			_ctrlExpressionLabel.Text += " / ";
			Expression.Expression[_Index] = (short) UserExpressionTokens.DIV;
			_Index++;

			UpdateButtonsStateFor(NextExpressionItem.Tag);
			if (_Index >= 19)
				UpdateButtonsStateFor(NextExpressionItem.Nothing);
			_btnSave.Enabled = _DevCfg.IsUserExpressionValid(Expression);
		}

		private void AddADD_OnClick(object sender, EventArgs e)
		{
			_ctrlExpressionLabel.Text += " + ";
			Expression.Expression[_Index] = (short) UserExpressionTokens.ADD;
			_Index++;

			UpdateButtonsStateFor(NextExpressionItem.Tag);
			if (_Index >= 19)
				UpdateButtonsStateFor(NextExpressionItem.Nothing);
			_btnSave.Enabled = _DevCfg.IsUserExpressionValid(Expression);
		}

		private void AddSUB_OnClick(object sender, EventArgs e)
		{
			_ctrlExpressionLabel.Text += " - ";
			Expression.Expression[_Index] = (short) UserExpressionTokens.SUB;
			_Index++;

			UpdateButtonsStateFor(NextExpressionItem.Tag);
			if (_Index >= 19)
				UpdateButtonsStateFor(NextExpressionItem.Nothing);
			_btnSave.Enabled = _DevCfg.IsUserExpressionValid(Expression);
		}

		private void Clear_OnClick(object sender, EventArgs e)
		{
			// All slots are reset, not just the used ones, so tokens from a longer earlier
			// expression do not remain after the new end.
			_ctrlExpressionLabel.Text = "";
			for (var i = 0; i < Expression.Expression.Length; i++)
				Expression.Expression[i] = (short) UserExpressionTokens.NONE;
			_Index = 0;
			UpdateButtonsStateFor(NextExpressionItem.Tag);
			// Validity of the now empty expression decides whether Save stays enabled.
			_btnSave.Enabled = _DevCfg.IsUserExpressionValid(Expression);
		}

		protected override void Dispose(bool disposing)
		{
			// components is only disposed when disposing is true, i.e. on an explicit Dispose, not
			// during finalization.
			if (disposing && components != null)
				components.Dispose();
			base.Dispose(disposing);
		}

		/// <summary>
		/// Save carries DialogResult.OK and is the AcceptButton, so clicking it or pressing Enter
		/// closes the dialog as OK.
		/// </summary>
		private void InitializeComponent()
		{
			_ctrlExpressionLabel = new TextBox();
			_btnSave = new Button();
			_btnCancel = new Button();
			_ctrlTagList = new ListBox();
			_btnAND = new Button();
			_btnOR = new Button();
			groupBox1 = new GroupBox();
			_btnADD = new Button();
			_btnMUL = new Button();
			_btnSUB = new Button();
			_btnDIV = new Button();
			label1 = new Label();
			label2 = new Label();
			_btnAddTag = new Button();
			_btnClear = new Button();
			groupBox1.SuspendLayout();
			SuspendLayout();

			// _ctrlExpressionLabel
			_ctrlExpressionLabel.Location = new Point(193, 145);
			_ctrlExpressionLabel.Multiline = true;
			_ctrlExpressionLabel.Name = "_ctrlExpressionLabel";
			_ctrlExpressionLabel.ReadOnly = true;
			_ctrlExpressionLabel.Size = new Size(324, 90);
			_ctrlExpressionLabel.TabIndex = 0;

			// _btnSave
			_btnSave.DialogResult = DialogResult.OK;
			_btnSave.Location = new Point(361, 241);
			_btnSave.Name = "_btnSave";
			_btnSave.Size = new Size(75, 23);
			_btnSave.TabIndex = 2;
			_btnSave.Text = "OK";
			_btnSave.UseVisualStyleBackColor = true;

			// _btnCancel
			_btnCancel.DialogResult = DialogResult.Cancel;
			_btnCancel.Location = new Point(442, 241);
			_btnCancel.Name = "_btnCancel";
			_btnCancel.Size = new Size(75, 23);
			_btnCancel.TabIndex = 3;
			_btnCancel.Text = "Cancel";
			_btnCancel.UseVisualStyleBackColor = true;

			// _ctrlTagList
			_ctrlTagList.FormattingEnabled = true;
			_ctrlTagList.Location = new Point(15, 36);
			_ctrlTagList.Name = "_ctrlTagList";
			_ctrlTagList.Size = new Size(163, 199);
			_ctrlTagList.TabIndex = 0;

			// _btnAND
			_btnAND.Location = new Point(32, 24);
			_btnAND.Name = "_btnAND";
			_btnAND.Size = new Size(75, 23);
			_btnAND.TabIndex = 0;
			_btnAND.Text = "AND";
			_btnAND.UseVisualStyleBackColor = true;
			_btnAND.Click += AddAND_OnClick;

			// _btnOR
			_btnOR.Location = new Point(123, 24);
			_btnOR.Name = "_btnOR";
			_btnOR.Size = new Size(75, 23);
			_btnOR.TabIndex = 1;
			_btnOR.Text = "OR";
			_btnOR.UseVisualStyleBackColor = true;
			_btnOR.Click += AddOR_OnClick;

			// groupBox1
			groupBox1.Controls.Add(_btnADD);
			groupBox1.Controls.Add(_btnMUL);
			groupBox1.Controls.Add(_btnAND);
			groupBox1.Controls.Add(_btnSUB);
			groupBox1.Controls.Add(_btnDIV);
			groupBox1.Controls.Add(_btnOR);
			groupBox1.Location = new Point(292, 12);
			groupBox1.Name = "groupBox1";
			groupBox1.Size = new Size(225, 113);
			groupBox1.TabIndex = 6;
			groupBox1.TabStop = false;
			groupBox1.Text = "Add operator to expression";

			// _btnADD
			_btnADD.Location = new Point(32, 82);
			_btnADD.Name = "_btnADD";
			_btnADD.Size = new Size(75, 23);
			_btnADD.TabIndex = 0;
			_btnADD.Text = "ADD";
			_btnADD.UseVisualStyleBackColor = true;
			_btnADD.Click += AddADD_OnClick;

			// _btnMUL
			_btnMUL.Location = new Point(32, 53);
			_btnMUL.Name = "_btnMUL";
			_btnMUL.Size = new Size(75, 23);
			_btnMUL.TabIndex = 0;
			_btnMUL.Text = "MUL";
			_btnMUL.UseVisualStyleBackColor = true;
			_btnMUL.Click += AddMUL_OnClick;

			// _btnSUB
			_btnSUB.Location = new Point(123, 82);
			_btnSUB.Name = "_btnSUB";
			_btnSUB.Size = new Size(75, 23);
			_btnSUB.TabIndex = 1;
			_btnSUB.Text = "SUB";
			_btnSUB.UseVisualStyleBackColor = true;
			_btnSUB.Click += AddSUB_OnClick;

			// _btnDIV
			_btnDIV.Location = new Point(123, 53);
			_btnDIV.Name = "_btnDIV";
			_btnDIV.Size = new Size(75, 23);
			_btnDIV.TabIndex = 1;
			_btnDIV.Text = "DIV";
			_btnDIV.UseVisualStyleBackColor = true;
			_btnDIV.Click += AddDIV_OnClick;

			// label1
			label1.AutoSize = true;
			label1.Location = new Point(193, 126);
			label1.Name = "label1";
			label1.Size = new Size(61, 13);
			label1.TabIndex = 7;
			label1.Text = "Expression:";

			// label2
			label2.AutoSize = true;
			label2.Location = new Point(12, 12);
			label2.Name = "label2";
			label2.Size = new Size(58, 13);
			label2.TabIndex = 8;
			label2.Text = "Select tag:";

			// _btnAddTag
			_btnAddTag.Location = new Point(193, 54);
			_btnAddTag.Name = "_btnAddTag";
			_btnAddTag.Size = new Size(75, 23);
			_btnAddTag.TabIndex = 1;
			_btnAddTag.Text = "Add Tag";
			_btnAddTag.UseVisualStyleBackColor = true;
			_btnAddTag.Click += AddTag_OnClick;

			// _btnClear
			_btnClear.Location = new Point(240, 241);
			_btnClear.Name = "_btnClear";
			_btnClear.Size = new Size(75, 23);
			_btnClear.TabIndex = 9;
			_btnClear.Text = "Clear";
			_btnClear.UseVisualStyleBackColor = true;
			_btnClear.Click += Clear_OnClick;

			// FormTagExpression
			AcceptButton = _btnSave;
			AutoScaleDimensions = new SizeF(6F, 13F);
			AutoScaleMode = AutoScaleMode.Font;
			CancelButton = _btnCancel;
			ClientSize = new Size(529, 276);
			Controls.Add(_btnClear);
			Controls.Add(_btnAddTag);
			Controls.Add(label2);
			Controls.Add(label1);
			Controls.Add(groupBox1);
			Controls.Add(_ctrlTagList);
			Controls.Add(_btnCancel);
			Controls.Add(_btnSave);
			Controls.Add(_ctrlExpressionLabel);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			Name = "FormTagExpression";
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			Text = "Expression editor";
			Load += FormTagExpression_Load;
			groupBox1.ResumeLayout(false);
			ResumeLayout(false);
			PerformLayout();
		}
	}
}
