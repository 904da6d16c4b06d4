/*
 * Signs up a Parse user with fixed credentials, then, without waiting for the sign-up, queries
 * BigObject rows that have a level1 field and prints each row's level1 as an int.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

using Parse;
using System.Threading.Tasks;

public class parseSample : MonoBehaviour {


	// Use this for initialization
	void Start () {
		 
		 
		ParseUser parseUser = new ParseUser ();
		parseUser.Username = "tester_Test2";
		parseUser.Password = "YOUR_PASSWORD";
		parseUser.Email = "tester@mail.example";
		
		Task signUpTask = parseUser.SignUpAsync ();
		
		ParseQuery<ParseObject> query = ParseObject.GetQuery("BigObject").WhereExists("level1");
		 query.FindAsync().ContinueWith(t => {
			
			
            // If the query failed, t.Result rethrows inside the continuation, so nothing is
            // printed.
            IEnumerable<ParseObject> result = t.Result;
			
			print ("results:::"+result);
			
			foreach (ParseObject obj in result)
			{
				print ("foreachhhhhh");
				int myNumber = obj.Get<int>("level1");
				print ("myNumber:::" + myNumber);
			}
			
			
			
			
        });
		 
		
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}


}
