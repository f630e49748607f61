using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Dom.Adjustment
{
	/// A eine statistische oder empirische Zuverlässigkeitsbetrachtung anschliessende
	/// graphische Darstellung der bereinigten Rö.- und Ho.-Figur sowie einiger für die
	/// Beurteilung signifikanter Parametr in Zahlenangaben
	public class ExternalReliability : MetadataObject<IExternalReliability>, IExternalReliability
	{
		/// <summary>
		/// Groesse Strecke€¨ in Meter
		/// </summary>
		public double PermissibleShift { get; set; }

		/// <summary>
		/// signifikante „„erhoehte Fehleraussagemoeglichkeit									“€? ? trifft zu fuer:
		/// ReasonZ4- statische Zuverlaessigkeitsanalyse：2 3 5 6 keine stat. Aussage möglich
		/// ReasonZ5- empirische Zuverlaessigkeitsanalyse：2 3 4 5 6 keine emp. Aussage möglich maximale TS（ZS∞€„30、100、300“€¨を超えた P（TS）=95％ や 99％の例外
		/// </summary>
		public ExternalReliabilityReason ReasonX { get; set; }

		/// <summary>
		/// string oder null
		/// „Geometrie“, „Beobachtungen－Signifikanz“, „Geometrie und Beobachtungen－Signifikanz“
		/// </summary>
		public string ReasonSourceX { get; set; }

		/// <summary>
		/// auszufuehrende Massnahmen bzw. Hinweise
		/// string oder null
		/// „Beobachtungen verdoppeln“,
		/// „Beobachtungen verdreifachen bzw. zusätzliche Messung von ...“,
		/// „Genauigkeit von ... verbessern“„Beobachtungsdifferenzen prüfen“,
		///„Beobachtungsgenauigkeit verbessern“,„zusätzliche Messung von ...“,
		/// „Signal-Rausch-Verhältnis prüfen und verbessern“,
		/// „Beobachtungsgenauigkeit verbessern und Datum einzwängen“,
		/// „Datum stabilisieren“,
		/// „Stationierung prüfen“,
		/// „Beobachtungmal oder Orientierungsrichtung prüfen“
		/// </summary>
		public string ReasonTargetX { get; set; }

		/// <summary>
		/// Groesse Strecke€¨ in Meter
		/// </summary>
		public double PermissibleShiftY { get; set; }

		/// <summary>
		/// signifikante ｢erhöhte Fehleraussagemöglichkeit“ ? siehe ReasonX
		/// </summary>
		public ExternalReliabilityReason ReasonY { get; set; }

		/// <summary>
		/// string oder null
		/// „Geometrie“, „Beobachtungen－Signifikanz“, „Geometrie und Beobachtungen－Signifikanz“
		/// </summary>
		public string ReasonSourceY { get; set; }

		/// <summary>
		/// Massnahme- siehe ReasonTargetX
		/// </summary>
		public string ReasonTargetY { get; set; }

		/// <summary>
		/// Groesse Strecke€¨ in Meter
		/// </summary>
		public double PermissibleShiftZ { get; set; }

		/// <summary>
		/// signifikante „relativ große Punktverschiebung“ siehe ReasonX
		/// </summary>
		public ExternalReliabilityReason ReasonZ { get; set; }

		/// <summary>
		/// string oder null
		///  „Geometrie“, „Beoabachtungen－Signifikanz“, „Geometrie und Beobachtungen－Signifikanz“
		/// </summary>
		public string ReasonSourceZ { get; set; }

		/// <summary>
		/// Massnahme- siehe ReasonTargetX
		/// </summary>
		public string ReasonTargetZ { get; set; }
	}
}
