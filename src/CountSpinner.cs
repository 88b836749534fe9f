using System;
using System.Globalization;
using System.Windows.Forms;

/// <summary>
/// A text box for a whole or decimal number. The value is kept between the minimum and the
/// maximum, rounded to the decimal places and shown through the format; typed text is taken over
/// when the box is left or the value is read, an empty box takes the default text, and text that is
/// no number leaves the last value in place.
/// </summary>
internal class CountSpinner : TextBox
{
	private decimal value;
	private decimal minimum = decimal.MinValue;
	private bool numericOnly;
	private int decimalPlaces;
	private string format = string.Empty;
	private string separator = string.Empty;
	private string maximumText = string.Empty;
	private string defaultText = string.Empty;

	public void SetValue(decimal value)
	{
		this.value = Limit(value);
		Text = FormatValue(this.value);
	}

	public decimal GetValue()
	{
		decimal typed;
		if (TryParse(Text.Trim().Length == 0 ? defaultText : Text, out typed))
		{
			value = Limit(typed);
		}
		return value;
	}

	public void SetNumericOnly(bool value)
	{
		numericOnly = value;
	}

	public void SetDecimalPlaces(int value)
	{
		decimalPlaces = value;
	}

	public void SetFormat(string value)
	{
		format = value;
	}

	public void SetSeparator(string value)
	{
		separator = value;
	}

	public void SetMaximumText(string value)
	{
		maximumText = value;
	}

	public void SetDefaultText(string value)
	{
		defaultText = value;
	}

	public void SetMinimum(decimal value)
	{
		minimum = value;
	}

	protected override void OnKeyPress(KeyPressEventArgs e)
	{
		string decimalSign = CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
		if (numericOnly && !char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar)
			&& !(decimalPlaces > 0 && decimalSign.IndexOf(e.KeyChar) >= 0)
			&& !(minimum < 0 && e.KeyChar == '-'))
		{
			e.Handled = true;
		}
		base.OnKeyPress(e);
	}

	protected override void OnLeave(EventArgs e)
	{
		SetValue(GetValue());
		base.OnLeave(e);
	}

	private decimal Limit(decimal number)
	{
		decimal maximum;
		number = Math.Round(number, decimalPlaces, MidpointRounding.AwayFromZero);
		if (TryParse(maximumText, out maximum) && number > maximum)
		{
			number = maximum;
		}
		return number < minimum ? minimum : number;
	}

	private string FormatValue(decimal number)
	{
		return string.IsNullOrEmpty(format) ? number.ToString(CultureInfo.CurrentCulture) : number.ToString(format, CultureInfo.CurrentCulture);
	}

	private bool TryParse(string text, out decimal number)
	{
		if (!string.IsNullOrEmpty(separator))
		{
			text = text.Replace(separator, string.Empty);
		}
		return decimal.TryParse(text.Trim(), NumberStyles.Number, CultureInfo.CurrentCulture, out number);
	}
}
