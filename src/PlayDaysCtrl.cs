/*
 * Counts the separate calendar days the game is played on. On Start, DaysChecks compares the date
 * saved under "PlayDate" with today. On a new day it saves the current time and AddPlayDays adds
 * one to "PlayDayTime".
 */
using System;
using UnityEngine;

public class PlayDaysCtrl : Singleton<PlayDaysCtrl> {
    System.DateTime AddStartTime;
    System.DateTime AddElapseTime;

    string StringDate;
    string newStringDate;
    DateTime OldDate;
    DateTime newDate;


    // Start is called before the first frame update
    void Start()
    { 
        DaysChecks();
    }


    public  void DaysChecks()
    {
        //출석 시작 저장된 날이 있나 체크
        StringDate = PlayerPrefs.GetString("PlayDate");

        //체크
        if (string.IsNullOrEmpty(StringDate))
        {
            // On the first run it stores now and counts the first day. The comparison below then
            // finds zero days, so nothing is added twice.
            StringDate = Convert.ToString(DateTime.Now);
            PlayerPrefs.SetString("PlayDate", StringDate);
            PlayerPrefs.Save();
            AddPlayDays(1);
        }

        //기준 시점
        OldDate = Convert.ToDateTime(StringDate);
         
        newDate = DateTime.Now;

        // Calendar dates count: 23:00 to 08:00 next day gives 1.
        TimeSpan TimeResult = newDate.Date - OldDate.Date;

        int MinusDay = TimeResult.Days;

        // Any later calendar date counts once, however many days were skipped: a return after
        // three days still adds only one.
        if(MinusDay >= 1)
        {
            newStringDate = Convert.ToString(newDate);
            PlayerPrefs.SetString("PlayDate", newStringDate);
            PlayerPrefs.Save();
            AddPlayDays(1);
        }
    }

    public void AddPlayDays(int _AddDays)
    {
        int AddPlayDay = PlayerPrefs.GetInt("PlayDayTime");
        AddPlayDay += 1; 
        PlayerPrefs.SetInt("PlayDayTime", AddPlayDay);
        PlayerPrefs.Save();
    }



}
