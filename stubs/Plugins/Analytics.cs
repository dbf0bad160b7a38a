// Stand-ins for the analytics and crash-report SDKs (Bugly, TalkingData GA, TrackingIO): they only record
// what the game reports, on the log.
using System;
using UnityEngine;

public static class BuglyAgent
{
    public static void InitWithAppId(string appId) { }
    public static void EnableExceptionHandler() { }
    public static void SetUserId(string userId) { }
    /// <summary>
    /// Bugly uploads the report; here it is only written to the Unity log as an error, and the
    /// other SDK calls do nothing.
    /// </summary>
    public static void ReportException(Exception e, string message) { Debug.LogError(message + ": " + e); }
    public static void ReportException(string name, string reason, string stackTrace) { Debug.LogError(name + ": " + reason); }
}

public enum AccountType { ANONYMOUS, REGISTERED }

public static class TalkingDataGA
{
    public static void OnStart(string appId, string channelId) { }
    public static void initData() { }
}

public class TDGAAccount
{
    public string accountId;
    public static TDGAAccount SetAccount(string accountId) { return new TDGAAccount { accountId = accountId }; }
    public void SetAccountType(AccountType type) { }
    public void SetAccountName(string name) { }
    public void SetLevel(int level) { }
    public void SetGameServer(string server) { }
}

public static class TDGAMission
{
    public static void OnBegin(string missionId) { }
    public static void OnCompleted(string missionId) { }
    public static void OnFailed(string missionId, string cause) { }
}

public static class TDGAItem
{
    public static void OnPurchase(string item, int number, double price) { }
}

public static class TDGAVirtualCurrency
{
    public static void OnChargeRequest(string orderId, string iapId, double amount, string currency, double virtualAmount, string paymentType) { }
    public static void OnChargeSuccess(string orderId) { }
    public static void OnReward(double virtualAmount, string reason) { }
}

public class TrackingIO
{
    public static readonly TrackingIO Instance = new TrackingIO();
    public void init(string appKey, string channelId) { }
    public void login(string accountId) { }
    public void setryzf(string transactionId, string paymentType, string currencyType, float currencyAmount) { }
}
