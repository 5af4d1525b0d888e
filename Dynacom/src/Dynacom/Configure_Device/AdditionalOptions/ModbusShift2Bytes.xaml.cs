/*
 * Edits a table of 40 Modbus register shift entries: text boxes textBoxFC0 to textBoxFC39 are
 * bound to MODBUS_SHIFT_2BYTES_1 to MODBUS_SHIFT_2BYTES_40, and labels beside them show 3082 to
 * 3121. Focus and text-change events routed through the grid keep each box holding only text that
 * parses as a ushort. checkUserDefined rejects values outside a set of allowed ranges before
 * handing over to the base check. setUserDefinedValues sets MODBUS_SHIFT_UPDATE to 1.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Dynacom.BasicClasses;
using Dynacom.BasicComponents;

namespace Dynacom.Configure_Device.AdditionalOptions
{
	public partial class ModbusShift2Bytes : WindowBase
	{
		/// <summary>
		/// Shared by all 40 boxes, this holds the last accepted text of the focused box and is used
		/// to undo a bad edit.
		/// </summary>
		private string _textBoxBackupedText = string.Empty;

		#region [CONSTRUCTOR]

		public ModbusShift2Bytes(ref AppConfig appConfig, Window owner)
			: base(ref appConfig, owner)
		{
			InitializeComponent();
			setForm(windowGrid);
			setLabels();
			_helpID = @"Modbus Shift.htm";
		}

		#endregion

		#region Override Methods

		internal override void setUploadDownloadFC()
		{
			addGroup(GroupsFC.MODBUS_SHIFT_2BYTES);
			addRegister(RegisterNamesFC.MODBUS_SHIFT_UPDATE);
		}

		internal override void initializeForm(bool fill)
		{
			// Box i maps to register name suffix i + 1, so textBoxFC0 binds to
			// MODBUS_SHIFT_2BYTES_1.
			for (int i = 0; i < 40; i++)
			{
				string textBoxName = "textBoxFC" + i.ToString();
				string lookFor = "MODBUS_SHIFT_2BYTES_" + (i + 1).ToString();
				TextBoxFC temp = (TextBoxFC)this.FindName(textBoxName);
				setElement(temp, lookFor);
			}
		}

		internal override void setUserDefinedValues()
		{
			// Writes 1 into the MODBUS_SHIFT_UPDATE element of the Modbus table.
			_appConfig.modbusTableFunctions.setElementValue(RegisterNamesFC.MODBUS_SHIFT_UPDATE.ToString(), 0x01);
		}

		internal override bool checkUserDefined()
		{
			for (int i = 0; i < 40; i++)
			{
				string name = "textBoxFC" + (i).ToString();
				TextBoxFC tb = (TextBoxFC) this.FindName(name);
				if (tb.myText != string.Empty)
				{
					// Accepted values are 0, 1801-2357, 2399-3081, 3121-3130, 7001-7491, 7602-7691
					// and 7701-7999, plus odd values only in 3131-3817, 3999-5093, 8001-8401 and
					// 9001-9647. A value reaches the message only if every nested test fails; for
					// example, 3200 is even and rejected, while 3201 passes.
					ushort register = Convert.ToUInt16(tb.myText);
					bool isOdd = register % 2 != 0;
					if (register < 1801 || register > 2357)
					{
						if (register < 2399 || register > 3081)
						{
							if (register < 3121 || register > 3130)
							{
								if (register < 3131 || register > 3817 || !isOdd)
								{
									if (register < 3999 || register > 5093 || !isOdd)
									{
										if (register < 8001 || register > 8401 || !isOdd)
										{
											if (register < 9001 || register > 9647 || !isOdd)
											{
												if (register < 7001 || register > 7491)
												{
													if (register < 7602 || register > 7691)
													{
														if (register < 7701 || register > 7999)
														{
															if (register != 0)
															{
																MessageBox.Show(
																	register.ToString() +
																	" is an Invalid Modbus Register." +
																	"\r\n\r\nYou can only shift registers in the following range:" +
																	"\r\n- 2001 to 3130." +
																	"\r\n- 3131 to 5091 (Odd Only)." +
																	"\r\n- 7001 to 7998." +
																	"\r\n- 8001 to 8710 (Odd Only)." +
																	"\r\n- 9001 to 9699 (Odd Only)." +
																	"\r\n- Exclude Shift registers:\r\n3082-3121, 3819-3997, 7501-7600",
																	"ERROR", MessageBoxButton.OK, MessageBoxImage.Hand);
																// The first invalid box takes focus and ends the
																// check, so later boxes are not examined.
																tb.textBoxFC.Focus();
																return false;
															}
														}
													}
												}
											}
										}
									}
								}
							}
						}
					}
				}
			}
			// The base class decides only after all 40 boxes pass.
			return base.checkUserDefined();
		}

		#endregion

		#region Event Methods

		/// <summary>
		/// Saves the text on focus and selects all of it, so typing replaces it.
		/// </summary>
		private void BackupTextBoxText(object sender, RoutedEventArgs e)
		{
			if(e != null)
			{
				TextBox tb = ((TextBox)e.OriginalSource);
				_textBoxBackupedText = tb.Text;
				tb.SelectAll();
			}	
			else
				_textBoxBackupedText = "";
		}

		private void checkTextBoxFCContent(object sender, RoutedEventArgs e)
		{
			if(e != null)
			{	
				ushort value = 0;
				TextBox tb = ((TextBox)e.OriginalSource);
				if(tb.Text != string.Empty)
				{
					// Text that is not a whole number from 0 to 65535, such as 70000 or 12a, is
					// replaced by the saved text, and valid text becomes the new saved text.
					// Setting Text here raises TextChanged again with the restored text.
					if(ushort.TryParse(tb.Text , out value) == false)
					{
						tb.Text = _textBoxBackupedText;
					}
					else
						_textBoxBackupedText = tb.Text;
				}
				else
				{
					tb.Text = "";
					_textBoxBackupedText = "";
				}
			}
		}

		private void Grid_TextChanged(object sender, RoutedEventArgs e)
		{
			checkTextBoxFCContent(sender, e);
		}

		private void Grid_GotFocus(object sender, RoutedEventArgs e)
		{
			BackupTextBoxText(sender, e);
		}

		#endregion

		#region Extra Methods

		/// <summary>
		/// Labels are numbered 3082 + i, so myLabel0 shows 3082 and myLabel39 shows 3121.
		/// </summary>
		private void setLabels()
		{
			for (int i = 0; i < 40; i++)
			{
				string labelName = "myLabel" + i.ToString();
				Label temp = (Label)this.FindName(labelName);
				temp.Content = (3082 + i).ToString();
			}
		}

		#endregion

	}
}
