/*
 * Carries the FTP agent form's transfer modes, keep-alive flag and read/write timeout on top of
 * the proxy fields inherited from ProxyCommunicatorViewInformation, plus the agent details and
 * edit flag of an agent view.
 */
using System;
using ZenmeDor.Communicator;

namespace Elmerio.Connect.Web
{
  public class FtpAgentViewInformation : ProxyCommunicatorViewInformation, IAgentViewInformation
  {
    public Boolean EnableSsl
    {
      get;
      set;
    }

    public Boolean UsePassive
    {
      get;
      set;
    }

    public Boolean UseBinary
    {
      get;
      set;
    }

    public TimeSpan ReadWriteTimeout
    {
      get;
      set;
    }

    public Boolean KeepAlive
    {
      get;
      set;
    }

    public AgentDetailsViewInformation AgentDetails
    {
      get;
      set;
    }

    public Boolean EditMode
    {
      get;
      set;
    }
  }
}
