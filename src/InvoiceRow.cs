/// <summary>
/// A plain record of 29 public string fields, Column01 through Column29, with no methods,
/// constructor logic or validation; every field starts null until assigned, and callers read and
/// write the slots directly by field name.
/// </summary>
internal sealed class InvoiceRow
{
	public string Column01;

	public string Column02;

	public string Column03;

	public string Column04;

	public string Column05;

	public string Column06;

	public string Column07;

	public string Column08;

	public string Column09;

	public string Column10;

	public string Column11;

	public string Column12;

	public string Column13;

	public string Column14;

	public string Column15;

	public string Column16;

	public string Column17;

	public string Column18;

	public string Column19;

	public string Column20;

	public string Column21;

	public string Column22;

	public string Column23;

	public string Column24;

	public string Column25;

	public string Column26;

	public string Column27;

	public string Column28;

	public string Column29;
}
