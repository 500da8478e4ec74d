/*
 * Keeps a match's life, cash, wave and score counters in static fields, so every caller shares one
 * copy. Life is never stored: it is the escape cap minus the escapes counted, and both GetLife and
 * SetLife go through that subtraction. Reset rebuilds the starting state from GameDepot. Only
 * Reset and ClearTempVariables zero the temp fields. Every setter that notifies calls
 * Scene.GetScene(), so a scene must exist first.
 */
using UnityEngine;

/// <summary>
/// Static match state shared by the whole scene. The life, cash, non-redeemable cash and wave
/// setters announce their change through the scene's event notifier; the others change silently.
/// </summary>
public class ScoreBoard {
	
	public static int enemiesKilled;
    private static int enemiesEscaped;
	
	private static int waveCount;
	
	private static int waveScore;
	private static int waveCashBonusScore;
	private static int waveLifeBonusScore;
	private static int waveStarRating;
	
	private static int totalScore;
	private static int godScore;
	
	public static int tempLife;
	public static int tempBankBalance;
	
    private static int totalPoints_CurrentLevel;
    private static int totalPoints;
	
	private static int starRating;
	
	/// <summary>
	/// Public, and rewritten by Reset, so life shifts with it; for example, a cap of 10 with 3
	/// escapes gives life 7.
	/// </summary>
	public static int MAX_ALLOWED_ENEMIES_TO_ESCAPE = 10;
	
	/// <summary>
	/// Starts at 2000 only until Reset replaces it with GameDepot.BANK_BALANCE.
	/// </summary>
	private static int bankBalance = 2000;

	public static int tempBankBalanceNonRedeemable;
	private static int bankBalanceNonRedeemable;
	

    public static int GetLife() {
        // No clamping here: 12 escapes against a cap of 10 give -2.
        return MAX_ALLOWED_ENEMIES_TO_ESCAPE - enemiesEscaped;
    }
    

	
    public static int GetBankBalance() {
        return bankBalance;
    }
	public static int GetBankBalanceNonRedeemable() {
		return bankBalanceNonRedeemable;
	}
	
	public static int GetWaveCount() {
		return waveCount;
	}
	
    public static void IncrementEnemiesEscaped() {
        enemiesEscaped++;
        NotifyEvent(Event_EVRAREX.LIFE_LOST);
    }

    /// <summary>
    /// Changes only the temp balance, with no event and no effect on the real balance; negative
    /// amounts subtract.
    /// </summary>
    public static void ModifyTemporaryBankBalance(int creditAmount) {
        tempBankBalance += creditAmount;
    }
	
	public static void ModifyTemporaryBankBalanceNonRedeemable(int creditAmount) {
		tempBankBalanceNonRedeemable += creditAmount;
	}

    public static void ModifyBankBalance(int creditAmount) {
        bankBalance += creditAmount;
        NotifyEvent(Event_EVRAREX.CASH_RECEIVED);
    }

    public static void SetWaveCount(int newWaveCount) {
        waveCount = newWaveCount;
        NotifyEvent(Event_EVRAREX.WAVE_CHANGED);
    }
	
    public static void SetLife(int life) {
        // Stores life as escapes: with a cap of 10, SetLife(7) sets enemiesEscaped to 3. The event
        // is LIFE_LOST even when life rises.
        enemiesEscaped = MAX_ALLOWED_ENEMIES_TO_ESCAPE - life;
        NotifyEvent(Event_EVRAREX.LIFE_LOST);
    }

    public static void SetBankBalance(int amount) {
        bankBalance = amount;
        NotifyEvent(Event_EVRAREX.CASH_RECEIVED);
    }
	
	public static void SetBankBalanceNonRedeemable(int amount) {
		bankBalanceNonRedeemable = amount;
		NotifyEvent(Event_EVRAREX.CASH_NONREDEEMABLE_RECEIVED);
	}
	
    public static void IncrementWaveCount() {
        waveCount++;
        NotifyEvent(Event_EVRAREX.WAVE_CHANGED);
    }
	
    private static void NotifyEvent(int eventType) {
        Event_EVRAREX eventOccurred = new Event_EVRAREX();
        eventOccurred.type = eventType;
        // Each event type carries only the one value it describes, read after the change. Any
        // other type goes out with none of these fields set.
        if (eventType == Event_EVRAREX.LIFE_LOST) {
            eventOccurred.life = MAX_ALLOWED_ENEMIES_TO_ESCAPE - enemiesEscaped;
        } else if (eventType == Event_EVRAREX.CASH_RECEIVED) {
            eventOccurred.cash = bankBalance;
        } else if(eventType == Event_EVRAREX.CASH_NONREDEEMABLE_RECEIVED) {
			eventOccurred.cash = bankBalanceNonRedeemable;
		} else if (eventType == Event_EVRAREX.WAVE_CHANGED) {
            eventOccurred.wave = waveCount;
        }
		
        Scene.GetScene().GetEventNotifier().notify(eventOccurred);
    }	
	

    public static void Reset() {
        enemiesKilled = 0;
        enemiesEscaped = 0;
        // The cap must be set before SetLife below, because SetLife turns the life into escapes
        // against it.
        MAX_ALLOWED_ENEMIES_TO_ESCAPE = GameDepot.GetLife();
        // These setters each fire an event, so listeners receive the starting values.
        SetBankBalance(GameDepot.BANK_BALANCE);
		SetBankBalanceNonRedeemable(0);
        SetWaveCount(0);
        SetLife(GameDepot.GetLife());
        tempLife = 0;
        tempBankBalance = 0;
		tempBankBalanceNonRedeemable = 0;
		
		FastForwardButton.Reset();
		PauseButton.Reset();
    }
	
	public static void ClearTempVariables() {
		tempLife = 0;
		tempBankBalance = 0;	
		tempBankBalanceNonRedeemable = 0;
	}
	
	public static void SetTotalPoints(int points) {
		totalPoints_CurrentLevel = points;
		// Adds to a running total, so calling twice for one level counts it twice: 50 then 50 adds
		// 100.
		totalPoints += totalPoints_CurrentLevel;
	}
	
	public static void SetStarRating(int rating) {
		starRating = rating;
	}
	
	
}
