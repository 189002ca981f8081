/*
 * Gives each WL value class a default constructor and a copy constructor. WDBooleen, WDEntier,
 * WDReel and WDChaine also get one that takes the matching .NET value. Every non-default
 * constructor hands its argument to setValeur. The default ones set nothing, so their value is
 * whatever the class starts with.
 */
namespace WL
{
    public partial class WDBooleen
    {
        public WDBooleen()
        {
        }

        public WDBooleen(WDBooleen pclValeur)
        {
            this.setValeur(pclValeur);
        }

        /// <summary>
        /// WDBooleen(bool) and WDBooleen(WDBooleen) are distinct overloads; a null argument picks
        /// the copy constructor, since bool cannot be null.
        /// </summary>
        public WDBooleen(bool bBooleen)
        {
            this.setValeur(bBooleen);
        }
    }

    public partial class WDEntier
    {
        public WDEntier()
        {
        }

        public WDEntier(WDEntier pclValeur)
        {
            this.setValeur(pclValeur);
        }

        public WDEntier(int nEntier)
        {
            this.setValeur(nEntier);
        }
    }

    public partial class WDReel
    {
        public WDReel()
        {
        }

        public WDReel(WDReel pclValeur)
        {
            this.setValeur(pclValeur);
        }

        public WDReel(double dReel)
        {
            this.setValeur(dReel);
        }
    }

    public partial class WDChaine
    {
        public WDChaine()
        {
        }

        public WDChaine(WDChaine pclValeur)
        {
            this.setValeur(pclValeur);
        }

        public WDChaine(string sChaine)
        {
            this.setValeur(sChaine);
        }
    }

    public partial class WDMonetaire
    {
        public WDMonetaire()
        {
        }

        /// <summary>
        /// Monetaire, Date, Heure and DateHeure have no constructor from a raw value here; their
        /// value is set through setValeur or copied from another instance.
        /// </summary>
        public WDMonetaire(WDMonetaire pclValeur)
        {
            this.setValeur(pclValeur);
        }
    }

    public partial class WDDate
    {
        public WDDate()
        {
        }

        public WDDate(WDDate pclValeur)
        {
            this.setValeur(pclValeur);
        }
    }

    public partial class WDHeure
    {
        public WDHeure()
        {
        }

        public WDHeure(WDHeure pclValeur)
        {
            this.setValeur(pclValeur);
        }
    }

    public partial class WDDateHeure
    {
        public WDDateHeure()
        {
        }

        public WDDateHeure(WDDateHeure pclValeur)
        {
            this.setValeur(pclValeur);
        }
    }
}
