public class RequestData {
	public string RequestID;
	public string SenderID;
	public string SenderName;
	// The request's message: "Life" asks for a life, "Accept Life" gives one.
	public string AskingFor;
}
