/*
 * Checks the WL value classes on their own: setting and reading values, cloning, arithmetic,
 * comparisons, loose text equality and error reporting. No VM or shared state is involved.
 */
using System;
using WL;
using Xunit;

public class WDValueTests
{
	[Fact]
	public void ValuesAreSetAndReadBack()
	{
		Assert.Equal(12, new WDEntier(12).getInt());
		Assert.Equal(2.5, new WDReel(2.5).getDouble());
		Assert.True(new WDBooleen(true).getBoolean());
		Assert.Equal("abc", (string)new WDChaine("abc"));

		DateTime stInstant = new DateTime(2021, 3, 5, 14, 7, 9, 250);
		WDDate clDate = new WDDate();
		clDate.setValeur(stInstant);
		WDHeure clHeure = new WDHeure();
		clHeure.setValeur(stInstant);
		WDDateHeure clDateHeure = new WDDateHeure();
		clDateHeure.setValeur(stInstant);
		Assert.Equal("20210305", clDate.getString());
		// The time form keeps hours and minutes only: 14:07:09.250 becomes "140700000". The
		// date-time form keeps all of it.
		Assert.Equal("140700000", clHeure.getString());
		Assert.Equal("20210305140709250", clDateHeure.getString());

		WDEntier clCopie = (WDEntier)new WDEntier(7).pclGetClone();
		clCopie.setValeur(new WDReel(8.9));
		// The real 8.9 stored into an integer gives 8, truncated rather than rounded.
		Assert.Equal(8, clCopie.getInt());
		Assert.True(new WDEntier(8).Equals(clCopie));
		Assert.True(new WDEntier(8).Equals(8));
		Assert.Equal(3.5, (double)(WDReel)3.5);
	}

	[Fact]
	public void ArithmeticKeepsTheLeftOperandsType()
	{
		// The result takes the left operand's type: 7 + 2.9 = 9.9 is stored as the integer 9.
		WDObjet clSomme = new WDEntier(7).opPlus(new WDReel(2.9));
		Assert.IsType<WDEntier>(clSomme);
		Assert.Equal(9, clSomme.getInt());
		// The text "2.5" is converted to a number before subtracting: 7 - 2.5 = 4.5.
		Assert.Equal(4.5, new WDReel(7).opMoins("2.5").getDouble());
		Assert.Equal(21, new WDEntier(7).opMult(new WDEntier(3)).getInt());
		Assert.Equal(3.5, new WDReel(7).opDiv(new WDEntier(2)).getDouble());
		Assert.Equal(1, new WDEntier(7).opMod(new WDEntier(3)).getInt());
		Assert.Equal(-7, new WDEntier(7).opMoinsUnaire().getInt());

		WDEntier clCompteur = new WDEntier(5);
		// ++ returns the same object it changed. 5 goes to 6, then 7, then back to 6.
		Assert.Same(clCompteur, clCompteur.opInc());
		clCompteur.opInc();
		clCompteur.opDec();
		Assert.Equal(6, clCompteur.getInt());
	}

	[Fact]
	public void AdditionConcatenatesOnlyForATextOnTheLeft()
	{
		// Text on the left concatenates, "1" + 2 = "12". An integer on the left converts "2" and
		// adds, giving 3.
		Assert.Equal("12", new WDChaine("1").opPlus(new WDEntier(2)).getString());
		Assert.Equal(3, new WDEntier(1).opPlus("2").getInt());
	}

	[Fact]
	public void ComparisonsUseNumbersOrTexts()
	{
		Assert.True(new WDEntier(10).opSup(new WDReel(9.5)));
		Assert.True(new WDEntier(10).opSupEgal(new WDEntier(10)));
		Assert.True(new WDEntier(9).opInf(new WDEntier(10)));
		Assert.True(new WDEntier(10).opInfEgal(new WDEntier(10)));
		Assert.True(new WDEntier(10).opEgal(new WDReel(10)));
		Assert.True(new WDEntier(10).opDiff(new WDEntier(11)));
		// A text compares by its text form: "10" sorts before "9".
		Assert.True(new WDChaine("10").opInf("9"));
		Assert.True(new WDChaine("Bonjour").opCommencePar("Bon"));
		// Starts-with is case-sensitive.
		Assert.False(new WDChaine("Bonjour").opCommencePar("bon"));
	}

	[Fact]
	public void FlexibleEqualities()
	{
		// Loose equality ignores surrounding spaces and case but not accents. Very loose equality
		// also ignores accents and punctuation, yet an extra word still differs.
		Assert.True(new WDChaine("  Été ").opEgalSouple("été"));
		Assert.False(new WDChaine("Été").opEgalSouple("ete"));
		Assert.True(new WDChaine("Élève, l'été !").opEgalTresSouple("eleve lete"));
		Assert.False(new WDChaine("eleve").opEgalTresSouple("elevé x"));
	}

	[Fact]
	public void ErrorsRaiseAnException()
	{
		Exception clConversion = Assert.Throws<Exception>(() => new WDEntier(1).setValeur("douze"));
		// 16 is the text code and 8 the integer code, matching GetWLType.
		Assert.Contains("types 16 et 8", clConversion.Message);
		Assert.Throws<Exception>(() => new WDEntier(1).opPlus("douze"));
		// Dividing or taking a modulo by zero throws for integers and reals alike.
		Assert.Throws<Exception>(() => new WDEntier(1).opDiv(new WDEntier(0)));
		Assert.Throws<Exception>(() => new WDReel(1).opMod(new WDReel(0)));
		// Text supports neither subtraction nor ++.
		Assert.Throws<Exception>(() => new WDChaine("a").opMoins("b"));
		Assert.Throws<Exception>(() => new WDChaine("a").opInc());
	}

	[Fact]
	public void BaseObjectReportsError200019()
	{
		Exception clErreur = Assert.Throws<Exception>(() => new WDObjet().opPlus(1));
		// The base class rejects operators with error 200019. WDClasse gives no clone.
		Assert.Contains("200019", clErreur.Message);
		Assert.Null(new WDClasse().pclGetClone());
	}

	[Fact]
	public void CachedStringIsClearedOnAssignment()
	{
		WDEntier clValeur = new WDEntier(1);
		// The text form is cached after the first read, and each assignment must drop it.
		Assert.Equal("1", clValeur.getString());
		clValeur.setValeur(2);
		Assert.Equal("2", clValeur.ToString());
		Assert.Throws<Exception>(() => clValeur.setValeur("x"));
		// The failed conversion still dropped the cached "2".
		Assert.Equal("x", clValeur.getString());
		// ++ and -- change the value in place and drop the cached text too.
		clValeur.setValeur(99);
		Assert.Equal("99", clValeur.getString());
		// 99 + 1 reads "100" at once, then -- brings it back to "99".
		Assert.Equal("100", clValeur.opInc().getString());
		Assert.Equal("99", clValeur.opDec().getString());
	}
}
