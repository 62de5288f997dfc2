//Answer of a request sent by Request.sendPostRequest.
public interface HttpResponseHandler
{
	void onSuccess(string data);
	
	void onFailure(string data);
}
