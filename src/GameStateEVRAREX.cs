/*
 * Declares an empty internal class and a struct of four UInt32 fields.
 */
using System;
using GoogleMobileAds.Api;
using GoogleMobileAds.Common;

internal class UnusedHelper
{
}

struct ABCDStruct
{
	public  UInt32 A;
	public  UInt32 B;
	public  UInt32 C;
	public  UInt32 D;
}
