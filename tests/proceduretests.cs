/*
 * Runs the three sample data providers and the home detail procedure in process. The provider
 * tests check their fixed rows. The detail tests check that the first call for a gxid builds the
 * panel with its welcome caption, and that a later call for the same gxid is read back from the
 * context's session. A submitted run must leave its result in the caller's session.
 */
using System;
using System.Linq;
using System.Threading;
using GeneXus.Application;
using GeneXus.Programs;
using GeneXus.Programs.sdplusbaseobjects;
using Xunit;

public class ProcedureTests
{
	[Fact]
	public void ExchangeRatesRunFromSixDaysAgoToYesterday( )
	{
		var rows = new sdpsampleexratedp( ).executeUdp( );
		// i runs 1 to 6, so the dates run from Today-6 to Today-1.
		Assert.Equal( Enumerable.Range( 1, 6 ).Select( i => DateTime.Today.AddDays( i - 7 ) ), rows.Select( r => r.gxTpr_Categorydate ) );
		Assert.Equal( new decimal[]{ 28, 29, 30, 31, 32, 33 }, rows.Select( r => r.gxTpr_Serie1 ) );
		Assert.Equal( new decimal[]{ 15, 14, 16, 11, 19, 12 }, rows.Select( r => r.gxTpr_Serie2 ) );
		Assert.Equal( new decimal[]{ 32, 34, 35, 30, 37, 38 }, rows.Select( r => r.gxTpr_Serie3 ) );
	}

	[Fact]
	public void AccountChartHasFourAccounts( )
	{
		var rows = new sdpsampleaccountchartdp( ).executeUdp( );
		Assert.Equal( new[]{ "Saving $", "Saving U$S", "Account U$S", "Account $" }, rows.Select( r => r.gxTpr_Category ) );
		Assert.Equal( new decimal[]{ 80, 30, 60, 60 }, rows.Select( r => r.gxTpr_Serie1 ) );
	}

	[Fact]
	public void IncomeAgainstExpenses( )
	{
		var rows = new sdpsampleincomedp( ).executeUdp( );
		Assert.Equal( new[]{ "Income", "Expenses" }, rows.Select( r => r.gxTpr_Category ) );
		Assert.Equal( new decimal[]{ 76, 31 }, rows.Select( r => r.gxTpr_Serie1 ) );
	}

	[Fact]
	public void HomeDetailIsCachedPerGxidInTheContextSession( )
	{
		var procedure = new portalcorredoressdhome_level_detail( );
		var first = procedure.executeUdp( 1 );
		// Last access must lie two days before now, allowing up to a minute for the run.
		Assert.InRange( DateTime.Now.AddDays( -2 ) - first.gxTpr_Lastaccessdatetime, TimeSpan.Zero, TimeSpan.FromMinutes( 1 ) );
		Assert.Equal( first.gxTpr_Lastaccessdatetime.AddDays( -120 ), first.gxTpr_Lastpasswordchangedatetime );
		Assert.Equal( 5, first.gxTpr_Salescount );
		Assert.Equal( 100, first.gxTpr_Salesamount );
		Assert.Equal( new[]{ 6, 4, 2 }, new[]{ first.gxTpr_Exchangerates.Count, first.gxTpr_Accountslist.Count, first.gxTpr_Incomeexpenses.Count } );
		Assert.Equal( "[ [\"Welcometext\",\"Caption\",\"Welcome User\"] ]", first.gxTpr_Gxdynprop );

		var cached = procedure.executeUdp( 1 );
		// The second call for gxid 1 is served from the session, and that reply carries an empty
		// property list instead of the caption.
		Assert.Equal( "[  ]", cached.gxTpr_Gxdynprop );
		// The cached dates come back without seconds, so they are compared with the first values
		// cut to the minute.
		Assert.Equal( ToMinute( first.gxTpr_Lastaccessdatetime ), cached.gxTpr_Lastaccessdatetime );
		Assert.Equal( ToMinute( first.gxTpr_Lastpasswordchangedatetime ), cached.gxTpr_Lastpasswordchangedatetime );
		// The short, decimal and int values all widen to decimal to fit in one array.
		Assert.Equal( new[]{ 5m, 100m, 6, 4, 2 }, new[]{ cached.gxTpr_Salescount, cached.gxTpr_Salesamount, cached.gxTpr_Exchangerates.Count, cached.gxTpr_Accountslist.Count, cached.gxTpr_Incomeexpenses.Count } );
		Assert.Equal( first.gxTpr_Exchangerates[5].gxTpr_Categorydate, cached.gxTpr_Exchangerates[5].gxTpr_Categorydate );
		Assert.Equal( "Account $", cached.gxTpr_Accountslist[3].gxTpr_Category );

		// gxid 2 has no cached entry yet, so it is built afresh with the caption.
		Assert.Contains( "Welcome User", procedure.executeUdp( 2 ).gxTpr_Gxdynprop );
	}

	[Fact]
	public void SubmittedHomeDetailIsCachedInTheCallerSession( )
	{
		var context = new GxContext( );
		SdtPortalCorredoresSDHome_Level_DetailSdt unused;
		new portalcorredoressdhome_level_detail( context ).executeSubmit( 7, out unused );
		// The key is "gxid_" followed by 7 right-aligned in eight characters, the form
		// StringUtil.Str gives at length 8. The loop waits up to 100 × 50 ms = 5 s for the
		// background run to set it.
		for ( int wait = 0; wait < 100 && context.GetSession( ).Get( "gxid_       7" ) != "true"; wait++ )
		{
			Thread.Sleep( 50 );
		}
		var cached = new portalcorredoressdhome_level_detail( context ).executeUdp( 7 );
		Assert.Equal( "[  ]", cached.gxTpr_Gxdynprop );
		Assert.Equal( 6, cached.gxTpr_Exchangerates.Count );
	}

	/// <summary>
	/// Drops seconds and fractions: 10:15:42.3 gives 10:15:00.
	/// </summary>
	static DateTime ToMinute( DateTime dt )
	{
		return dt.Date.AddHours( dt.Hour ).AddMinutes( dt.Minute );
	}
}
