/*
 * Declares nine int constants, CELL through RECOMMENDTAG, numbered 0 to 8 in order.
 */
using UnityEngine;

public class AePayCell {
	public const int CELL = 0;
	public const int PAYBTN = 1;
	public const int LIMITTEXT = 2;
	public const int TICKETTEXT = 3;
	public const int PAYMENTNUMBER = 4;
	public const int PRODUCTNUMBER = 5;
	public const int ITEMICON = 6;
	public const int RECOMMENDTEXT =  7;
	public const int RECOMMENDTAG =  8;
}
