/*
 * Sends form posts to leaderboard endpoints through a coroutine started on Request.request,
 * passing a new GetLeaderBoard as the response handler. Replies come back later in onSuccess,
 * which parses the JSON with MiniJSON, switches on its "status" string, and publishes results
 * through static fields and MenuScript flags rather than return values. All requests share one
 * handler type and the same statics, so the last reply to arrive decides their contents.
 * Player.fromJson turns each record object into a Player.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using MiniJSON;

public class GetLeaderBoard : HttpResponseHandler
{

	private static GetLeaderBoard getVersion;
		/// <summary>
		/// Count of the last "records" array received; it is not reset when a later reply lacks
		/// that key.
		/// </summary>
		public static int totalEntries ;
	public GetLeaderBoard ()
	{
	}
	private static string gameDataUrl = "https://leaderboard.example/globalLeaderBoard/gamedata_jrunner.php";
		private static string updateUrl = "https://leaderboard.example/globalLeaderBoard/update_username_jrunner.php";

		public static List<string>playerName = new List<string>();
		public static List<long>coins = new List<long>();  
		public static List<long>miles = new List<long>();
		
		/// <summary>
		/// Replaced by a new list on each reply that has "records", so code holding the old
		/// reference keeps stale data.
		/// </summary>
		public static List<Player> leaders = new List<Player>();
		/// <summary>
		/// Holds at most one Player, built from the "records1" object.
		/// </summary>
		public static List<Player> leaders2 = new List<Player>();

			
	/// <summary>
	/// Results are not available on return; leaders fills only after the reply reaches onSuccess.
	/// </summary>
	public static void getLeaderBoardInfo()
	{
		Dictionary<string, string> data = new Dictionary<string, string>(); 
				data.Add("game_name", "jrunner");
				data.Add("action", "leaderboard");	
				data.Add("cmpstring","CMPSTRING_KEY_PLACEHOLDER");

				// Request.request must already be set, or this throws a NullReferenceException
				// before any request is sent.
				Request.request.StartCoroutine(Request.sendPostRequest(gameDataUrl, data, new GetLeaderBoard()));


	}
	public static void getPlayerInfo(string imei)
	{
				Dictionary<string, string> data = new Dictionary<string, string>(); 
				data.Add("game_name", "jrunner");
				data.Add("imei",imei);
				data.Add("action", "get");
				data.Add("cmpstring","CMPSTRING_KEY_PLACEHOLDER");

				Request.request.StartCoroutine(Request.sendPostRequest(gameDataUrl, data, new GetLeaderBoard()));
	   }

		/// <summary>
		/// Unlike the other senders, this posts to updateUrl rather than gameDataUrl.
		/// </summary>
		public static void postName(string playerName,string imeiNo,string gameName,string flag)
		{
			
			Dictionary<string, string> data = new Dictionary<string, string>(); 
			data.Add("player_name", playerName);
			data.Add("imei",imeiNo);
			data.Add("action", "add");
			data.Add("cmpstring","CMPSTRING_KEY_PLACEHOLDER");
			data.Add("new_install_flag", flag);

			Request.request.StartCoroutine(Request.sendPostRequest(updateUrl, data, new GetLeaderBoard()));

			}
		
		/// <summary>
		/// The modeOfGame argument is sent under the "survivaltime" field.
		/// </summary>
		public static void postPerdistrianSaved(string pedistrianSurvive,string gameName,string modeOfGame,string imei)
		{
			
			Dictionary<string, string> data = new Dictionary<string, string>(); 
			data.Add("game_name", "jrunner");
			data.Add("imei",imei);
			data.Add("survivals",pedistrianSurvive);
			data.Add("survivaltime", modeOfGame);
			data.Add("action", "add");
			data.Add("cmpstring","CMPSTRING_KEY_PLACEHOLDER");
			
			Request.request.StartCoroutine(Request.sendPostRequest(gameDataUrl, data, new GetLeaderBoard()));
			
		}
		
	/// <summary>
	/// The reply must be a JSON object with a string "status" such as "1"; a missing key or a
	/// non-object body throws, and a numeric status would deserialize as a number and match no
	/// branch.
	/// </summary>
	public   void onSuccess(string data)
	{
				       Debug.Log("getLedaer" + data.Trim());

				        Dictionary<string, object> response = Json.Deserialize(data.Trim()) as Dictionary<string, object>;
				        if (response["status"].Equals("0"))
						{
						   return;
						}
						else if (response["status"].Equals("1"))
						{
							if(response.ContainsKey("records"))
							{
							leaders = new List<Player>();
						         // For example, a "records" array of three objects gives
						         // totalEntries 3 and three Players; a non-object element becomes
						         // a null entry.
						         totalEntries = ((List<object>)response["records"]).Count;
						           for(int i = 0 ; i < totalEntries ; i++)
					              	{
							       		 leaders.Add(Player.fromJson((response["records"] as List<object>)[i] as Dictionary<string,object>));
						              	}
							}
							if(response.ContainsKey("records1"))
							{
								leaders2 = new List<Player>();
					               for(int i = 0 ; i < 1 ; i++)
					              		{
									       	 leaders2.Add(Player.fromJson(response["records1"] as Dictionary<string,object>));
							                }
							}
							// Set for every status "1" reply, whether or not any records were
							// present.
							MenuScript.playerNameNotExist = true ;
					     
						}
						else if (response["status"].Equals("2"))
						{
						
						}
						else if(response["status"].Equals("3"))
						{
						}
						else if (response["status"].Equals("4"))
						{
							// Statuses "2" and "3" change nothing; status "4" only raises this
							// flag.
							MenuScript.isNameAlreadyExistOrNot = true;
						}
						

						 
                        
					
					   getVersion = null;

	
		
		 
	}
    /// <summary>
    /// Only logs; the lists and flags keep whatever the last successful reply left.
    /// </summary>
    public   void onFailure(string data)
    {
		Debug.Log("GetVersion Failed:" + data);
		getVersion = null;
    }
	
}


/// <summary>
/// Fields whose key is absent from the record keep their defaults of null or 0.
/// </summary>
public class Player
	{
	       public string player_name;
	       public long totalPedistrians; 
	       public long time1;
	       public long time2;
	       public long time3 ;
        	public long time4;
		public long rank;
         public Player()
		 {
		 }
		  /// <summary>
		  /// Returns null for null input; "player_name" must be a string, and numeric fields go
		  /// through Convert.ToInt64, so {"time_1":"12"} gives time1 = 12 while a non-numeric
		  /// string throws.
		  /// </summary>
		  public static Player fromJson(Dictionary <string,object>json)
		            
		  {
						if (json == null)
						{
							return null;
						}
						
						Player res = new Player();
						
			   if(json.ContainsKey("player_name")){
					          res.player_name = (string)json["player_name"];
			          }
			   if(json.ContainsKey("total_survival")){
						          res.totalPedistrians = System.Convert.ToInt64(json["total_survival"]);
					}			          
			   if(json.ContainsKey("time_1")){
					          res.time1 = System.Convert.ToInt64(json["time_1"]);
					      }
			   if(json.ContainsKey("time_2")){
					          res.time2 = System.Convert.ToInt64(json["time_2"]);
					      }
			   if(json.ContainsKey("time_3")){
					          res.time3 = System.Convert.ToInt64(json["time_3"]);
					      }
			   // The "survival_mode" key is stored in time4.
			   if(json.ContainsKey("survival_mode")){
					          res.time4 = System.Convert.ToInt64(json["survival_mode"]);
					      }
			   if(json.ContainsKey("rank")){
					          res.rank = System.Convert.ToInt64(json["rank"]);
					      }				      



						
						 return res;
		}
	}
