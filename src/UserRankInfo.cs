/*
 * Plain serializable record holding a rank id, user details, country id and two time values.
 */
using System;
using UnityEngine;

[Serializable]
public class UserRankInfo {
    public int rank_id;
    public string user_id;
    public string user_name;
    public string country_id;
    public float time;
    public DateTime dataTime;
}
