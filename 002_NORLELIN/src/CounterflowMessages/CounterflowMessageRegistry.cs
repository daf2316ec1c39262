/*
 * Keeps message templates keyed by MessageCode, fills them once in the constructor and hands out
 * copies that carry the caller's arguments. AddError and AddMessage set the error flag and pass
 * each template to Register, which rejects a code that is already present. GetOrCreateMessage
 * finds the template by code, overwrites its argument list in place and returns its copy. An
 * unknown code yields an unregistered message with that code appended to its arguments. The
 * templates' argument lists are state shared across calls and are written on every lookup that
 * passes arguments.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using NORLELIN.Entities;
using NORLELIN.Enums;

namespace CounterflowMessages {
	/// <summary>
	/// Holds one message template per code; the constructor registers every code once and lookups
	/// return a copy of the registered instance.
	/// </summary>
	internal class CounterflowMessageRegistry {
		/// <summary>
		/// Registered templates in registration order; codes are unique because every entry goes
		/// through Register.
		/// </summary>
		private readonly List<NordeVexOperationMessage> messages;

		/// <summary>
		/// A duplicate code makes Register throw here, so the registry fails to construct rather
		/// than holding two templates for one code.
		/// </summary>
		internal CounterflowMessageRegistry() {
			// Created before the first registration because Register reads this list to detect
			// duplicates.
			this.messages = new List<NordeVexOperationMessage>();

			// Alle Fehlermeldungen eintragen
			#region IsError
				AddError ( new NordeVexOperationMessage ( ) { Code = MessageCode.CEC_EXCEPTION, Message = "Object: {0}; Property: {1}; StackTrace:n{2}"} );
				
				AddError ( new NordeVexOperationMessage ( ) { Code = MessageCode.CEC_ERROR_CODE_1, Message = "Messkonus Nr.: {0}; Durchmesser D1: {1}; Durchmesser D2: {2}; ft im Datenbank: {3}"} );
				AddError ( new NordeVexOperationMessage ( ) { Code = MessageCode.CEC_ERROR_CODE_4, Message = "Die Mindestdurchmesser für Eckdaten der Konstellation '{0}' fehlen."} );
				// Placeholders address arguments by index, not by order of appearance: this text
				// shows {1} before {0} and also uses {2}, so all three positions have to be
				// filled.
				AddError ( new NordeVexOperationMessage ( ) { Code = MessageCode.CEC_ERROR_CODE_5, Message = "Der Durchmesser D2 des Messkonus Nr. {1} darf nicht identisch zum Durchmesser D2 des Messkonus Nr. {0} ({2}) sein."} );
				AddError ( new NordeVexOperationMessage ( ) { Code = MessageCode.CEC_ERROR_CODE_6, Message = "Beide Werkstoffkennzahlen bzw. die Mittelwerte von maximaler Wärmeleitzahl pro Bauart und minimaler Wärmeleitzahl pro Bauart müssen identisch sein."} );
				AddError ( new NordeVexOperationMessage ( ) { Code = MessageCode.CEC_ERROR_CODE_8, Message = "Eine Umrechnung in eine Hilfsgröße bzw. in einen der zwölf physikalischen Standardgrößen ist in NORLELIN nicht vorgesehen bzw. implementiert."} );
				AddError ( new NordeVexOperationMessage ( ) { Code = MessageCode.CEC_ERROR_CODE_9, Message = "Bei der Umrechnung in eine Hilfsgröße bzw. in eine der zwölf physikalischen Standardgrößen kam es zu einem Fehler. Bitte überprüfen Sie die Parameter die Sie an das Programm übergeben haben."} );
				AddError ( new NordeVexOperationMessage ( ) { Code = MessageCode.CEC_ERROR_CODE_10, Message = "Die für die Mittelwertbildung erforderlichen Eigenschaftswerte des Messkonus Nr. {0} sind nicht identisch."} );
				// Index {1} is skipped while {6} is used, so seven argument positions are needed
				// even though only six appear in the text.
				AddError ( new NordeVexOperationMessage ( ) { Code = MessageCode.CEC_ERROR_CODE_11, Message = "Für den ausgewählte Messkonus Nr. {0} ({2}) darf die Spalte 'tRefMin','tRefMax', 'tBMin' oder 'tBMax' nicht leer sein. tRefMin: {3}°C; tRefMax: {4}; tBMin: {5}°C; tBMax: {6}"} );
				AddError ( new NordeVexOperationMessage ( ) { Code = MessageCode.CEC_ERROR_CODE_12, Message = "Beim ausgewählte Messkonus Nr. {0} ({2}) muss die Spalte 'tRefMax' oder 'tB' größer gleich der Spalte 'tRefMin' oder 'tB' sein. tRefMin: {3}°C; tRefMax: {4}; tBMin: {5}°C; tBMax: {6}"} );
				AddError ( new NordeVexOperationMessage ( ) { Code = MessageCode.CEC_ERROR_CODE_13, Message = "In der Datenbankabfrage wurde nicht die geforderte Zeilenanzahl abgefragt."} );
				AddError ( new NordeVexOperationMessage ( ) { Code = MessageCode.CEC_ERROR_CODE_14, Message = "Die Eigenschaft {0} des Messkonus Nr. {1} liegt außerhalb des zulässigen Bereichs der zugeordneten Konstellation '{2}'. Es liegt ein Fehler in der Datenbanktabelle 'Messkonen' vor."} );
				AddError ( new NordeVexOperationMessage ( ) { Code = MessageCode.CEC_ERROR_CODE_15, Message = "Für den ausgewählte Messkonus Nr. {0} ({2}) darf die Spalte 'tRefMin' und 'tBMin' nicht identisch sein. tRefMin: {3}°C; tRefMax: {4}; tBMin: {5}°C; tBMax: {6}"} );
				AddError ( new NordeVexOperationMessage ( ) { Code = MessageCode.CEC_ERROR_CODE_16, Message = "Für den ausgewählte Messkonus Nr. {0} ({2}) darf die Spalte 'tRefMax' und 'tBMax' nicht identisch sein. tRefMin: {3}°C; tRefMax: {4}; tBMin: {5}°C; tBMax: {6}"} );
				AddError ( new NordeVexOperationMessage ( ) { Code = MessageCode.CEC_ERROR_CODE_17, Message = "Die Datenbanktabelle 'Messkonen' ist nicht beschrieben. Bitte laden Sie die Datei ein, die die entsprechenden Messkonen enthält."} );
				AddError ( new NordeVexOperationMessage ( ) { Code = MessageCode.CEC_ERROR_CODE_18, Message = "Es sind keine Isolierstoffe der eneteten Konstellation '{0}' vorhanden, die die eingegeben Temperaturen umfassen."} );
				AddError ( new NordeVexOperationMessage ( ) { Code = MessageCode.CEC_ERROR_CODE_19, Message = "Die maximale Wärmeleitfähigkeit pro Bauart ist größer als die minimale Wärmeleitfähigkeit pro Bauart."} );
				AddError ( new NordeVexOperationMessage ( ) { Code = MessageCode.CEC_ERROR_CODE_20, Message = "Die maximale Wärmeleitfähigkeit pro Bauart ist größer als die minimale Wärmeleitfähigkeit pro Bauart."} );
				// Only {1} appears, so whatever sits at index 0 is never shown in this text but
				// still takes the first argument slot.
				AddError ( new NordeVexOperationMessage ( ) { Code = MessageCode.CEC_ERROR_CODE_21, Message = "Der Durchmesser D2 des Messkonus Nr. {1} darf nicht kleiner oder gleich Null sein."} );
				AddError ( new NordeVexOperationMessage ( ) { Code = MessageCode.CEC_ERROR_CODE_LICENSE_NOT_BEGIN, Message = "Die Lizenz ist erst ab {0} gültig."} );
			#endregion // IsError

			#region IsWarning
				AddMessage ( new NordeVexOperationMessage ( ) { Code = MessageCode.CEC_MESSAGE_CODE_1, Message = "Die Eigentumswerte des Messkonus Nr. {1} und Nr. {2} sind nicht identisch und wurden gemittelt."} );
				AddMessage ( new NordeVexOperationMessage ( ) { Code = MessageCode.CEC_MESSAGE_CODE_4, Message = "Die graphische Auswertung für die Konstellation '{0}' ist nicht eindeutig. Es wurden zwei Messkonen gefunden, die gemittelt wurden. Bitte prüfen Sie die Ergebnisse ausführlich."} );
				AddMessage ( new NordeVexOperationMessage ( ) { Code = MessageCode.CEC_MESSAGE_CODE_5, Message = "Für die Konstellation '{0}' dürfen keine Prüfprozeduren graphisch ausgewertet werden, da laut Datenbank nicht alle Prüfprozeduren erfüllt werden. Bitte prüfen Sie die Ergebnisse ausführlich."} );
				AddError ( new NordeVexOperationMessage ( ) { Code = MessageCode.CEC_MESSAGE_CODE_9, Message = "Die Mindestgröße der Durchmesser Eckdaten wurden nicht gefunden. In der Datenbank wurden für die selektierte Vorgabe Prüftemperaturen bzw. Temperaturen zulässiger Anwendung '{1}' der Konstellation '{0}' keine Mindestdurchmesserdaten gefunden."} );
				AddMessage ( new NordeVexOperationMessage ( ) { Code = MessageCode.CEC_MESSAGE_CODE_10, Message = "Der Wert {0} liegt in einem nicht gesicherten Bereich."} );
				AddMessage ( new NordeVexOperationMessage ( ) { Code = MessageCode.CEC_MESSAGE_CODE_11, Message = "Es liegt eine nicht standardkonforme Messkonuskonfiguration für eine Kalibrierung entsprechend DIN EN ISO 8497 vor. Die Messwertbildung ist mit großer Wahrscheinlichkeit nicht richtig."} );
				AddMessage ( new NordeVexOperationMessage ( ) { Code = MessageCode.CEC_MESSAGE_CODE_12, Message = "Die gemittelte ausgewertete Wärmeleitfähigkeit liegt in einem nicht gesicherten Bereich."} );
				AddMessage ( new NordeVexOperationMessage ( ) { Code = MessageCode.CEC_MESSAGE_CODE_13, Message = "Die Wärmeleitfähigkeit des Isolierstoffes ist größer als die Wärmeleitfähigkeit des Kältemittels."} );
			#endregion // IsWarning
		}

		/// <summary>
		/// Returns a copy of the registered instance carrying the arguments set here, so earlier
		/// callers keep their own message object and arguments.
		/// </summary>
		public NordeVexOperationMessage GetOrCreateMessage(MessageCode code, params object[] args) {
			// Any exception raised during lookup, argument replacement or copying is swallowed and
			// null is returned, so callers have to check for null.
			try {
				// Linear search; at most one entry can match because Register keeps codes unique.
				NordeVexOperationMessage message = this.messages.FirstOrDefault(el => el.Code.Equals(code));
				if (message != null) {
					// Because args is a params array, calling with only a code passes an empty
					// array, which clears the template's arguments. Only an explicit null skips
					// this block and leaves whatever arguments an earlier call stored on the
					// template.
					if (args != null) {
						// Clear followed by AddRange replaces rather than appends; for example,
						// earlier arguments ("A", "B") followed by args ("C") leave just ("C") on
						// the registered template.
						message.GetArguments().Clear();
						message.GetArguments().AddRange(args);
					}
					// Copy is called only after the arguments are replaced, so whatever it carries
					// over reflects this call's args.
					return message.Copy();
				}

				// Unknown codes do not throw; the caller gets a fresh unregistered message with
				// the requested code added to its arguments.
				NordeVexOperationMessage unregistered = NordeVexOperationMessage.CreateUnregistered();
				unregistered.GetArguments().Add(code);
				return unregistered;
			}
			catch {
				return null;
			}
		}

		/// <summary>
		/// IsError is decided only by whether AddMessage or AddError registers an entry,
		/// overwriting any value set in the object initializer.
		/// </summary>
		private void AddMessage(NordeVexOperationMessage message) {
			message.IsError = false;
			this.Register(message);
		}

		private void AddError(NordeVexOperationMessage message) {
			message.IsError = true;
			this.Register(message);
		}

		/// <summary>
		/// Throws a plain Exception on a duplicate code; formatting the enum value into the text
		/// prints its member name.
		/// </summary>
		private void Register(NordeVexOperationMessage message) {
			if(this.messages.Exists(el => el.Code.Equals(message.Code))) {
				throw new Exception ( String.Format ( "Message code {0} exist twice", message.Code ) );
			}

			this.messages.Add(message);
		}
	}
}
