using System;
using System.Windows.Forms;
using Microsoft.AspNet.SignalR;
using Microsoft.AspNet.SignalR.Hubs;
using System.Threading.Tasks;

namespace Exchange
{
    /// <summary>
    /// Clients use the name given here to reach this hub, so renaming the class does not change
    /// what they call.
    /// </summary>
    [HubName("ExcelHub")]

    public class ExcelHub : Hub
    {        
        public void SendDataToClient(string msg)   //웹유에서 서버로 보낼 경우
        {
            //각각의 웹클라이언트들에 보낸다.. 현재의 웹유는 하나의 서버에 붙는 클라이언트는 하나이고 이 앱이 실행되는 고객당 별도의 웹유가 착용되어지기때문에
            //아래의 BroadCastMsg 를 보내면 Joined 하고 있는 모든 자료로 모든 사용자가 데이터를 받게된다.. 글로벌이긴하지만 불필요하다.. 필요한 파일 몇개되지않아서 무리는없다
            Clients.All.BroadCastMsg(msg);
        }

        public override Task OnConnected()
        {
            return base.OnConnected();
        }

        public override Task OnDisconnected(bool stopCalled)
        {
            return base.OnDisconnected(stopCalled);
        }

        public void Ping(string ping)
        {            
            // Only the calling connection gets the reply, so a ping check never reaches other
            // clients.
            Clients.Client(Context.ConnectionId).Pong("Pong");
        }

        public void SendToClient(string msg)   //웹유에서 서버로 보낼 경우
        {
            
            // Any exception from the broadcast is discarded here, so the sender gets no error.
            try
            {                
                //각각의 웹클라이언트들에 보낸다.. 현재의 웹유는 하나의 서버에 붙는 클라이언트는 하나이고 이 앱이 실행되는 고객당 별도의 웹유가 착용되어지기때문에
                //아래의 BroadCastMsg 를 보내면 Joined 하고 있는 모든 자료로 모든 사용자가 데이터를 받게된다.. 글로벌이긴하지만 불필요하다.. 필요한 파일 몇개되지않아서 무리는없다
                Clients.All.BroadCastMsg(msg);
            } catch (Exception)
            { }
        }

        /// <summary>
        /// Every connected client gets the request, including the caller, and each one may answer.
        /// </summary>
        public async Task RequestCurrentValue(string data)   //웹에서 서버로 보낼 경우
        {
            //각각의 웹클라이언트들에 보낸다.. 현재의 웹유는 하나의 서버에 붙는 클라이언트는 하나이고 이 앱이 실행되는 고객당 별도의 웹유가 착용되어지기때문에
            //아래의 BroadCastMsg 를 보내면 Joined 하고 있는 모든 자료로 모든 사용자가 데이터를 받게된다.. 글로벌이긴하지만 불필요하다.. 필요한 파일 몇개되지않아서 무리는없다

            await Clients.All.RequestCurrentValue(data);
        }
    }
}
