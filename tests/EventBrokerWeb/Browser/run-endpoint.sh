#!/bin/sh
# Starts the Event Broker management endpoint from behind the licence check (as the tests do) at
# http://localhost:${EBWEB_SERVICE_PORT:-59995}/EventBroker/EventBrokerManagementStudio.svc, for browsing the hosted site.
# Needs the web project built (its bin holds the product dlls). Point the site's endpointAddress (Web.config) at it.
# Then: node --experimental-websocket cdp.js jobs.js   (EBWEB=http://127.0.0.1:8089) does each job in headless Chromium.
set -e
HERE=$(cd "$(dirname "$0")" && pwd)
ROOT=$(cd "$HERE/../../.." && pwd)
RUN=${EBWEB_SERVICE_RUN:-/tmp/ebweb-service}
PORT=${EBWEB_SERVICE_PORT:-59995}
REF=$HOME/.nuget/packages/microsoft.netframework.referenceassemblies.net48/1.0.3/build/.NETFramework/v4.8
mkdir -p "$RUN/bin" "$RUN/service/Extensibility"
cp "$ROOT"/Elmerio.EventBroker.Web/bin/*.dll "$RUN/bin/"
rm -f "$RUN/bin/Elmerio.EventBroker.Web.dll"
for f in "$ROOT"/Elmerio.EventBroker.Service/Extensibility/*.xml; do [ -f "$RUN/service/Extensibility/$(basename "$f")" ] || cp "$f" "$RUN/service/Extensibility/"; done
# Every role to the anonymous caller: this host has no Windows identities.
ROLES=""
for r in Service.Read Operations.Read Operations.Create Operations.Edit Operations.Delete Agents.Read Agents.Create Agents.Edit Agents.Delete Logging.Read Groups.Read Groups.Create Groups.Edit Groups.Delete; do
  ROLES="$ROLES<roleAuthorization role=\"Elmerio.Event.$r\"><anonymous action=\"Allow\" /></roleAuthorization>"
done
echo "<EventBroker><roleAuthorizations>$ROLES</roleAuthorizations></EventBroker>" > "$RUN/service/Extensibility/Elmerio.Product.EventBroker.EventBrokerPlugInKey.extensibility.config.xml"
cat > "$RUN/bin/runner.exe.config" <<CONFIG
<?xml version="1.0" encoding="utf-8"?>
<configuration>
  <system.serviceModel>
    <behaviors><serviceBehaviors><behavior name="EventBrokerManagementStudio" /></serviceBehaviors></behaviors>
    <services>
      <service name="Elmerio.Product.EventBroker.EventServiceCollectorHost" behaviorConfiguration="EventBrokerManagementStudio">
        <endpoint address="http://localhost:$PORT/EventBroker/EventBrokerManagementStudio.svc" binding="basicHttpBinding" contract="Elmerio.Product.EventBroker.IEventServiceCollector" />
      </service>
    </services>
  </system.serviceModel>
</configuration>
CONFIG
REFS=""
for r in mscorlib System System.Core System.Xml System.Xml.Linq System.Configuration System.ServiceModel System.Runtime.Serialization; do REFS="$REFS -r:$REF/$r.dll"; done
for f in "$REF"/Facades/*.dll; do REFS="$REFS -r:$f"; done
for d in ZenmeDor ZenmeDor.Extension Elmerio.Caching Elmerio.Notification ZenmeDor.Engine Elmerio.Extensibility Elmerio.Product.EventBroker; do REFS="$REFS -r:$RUN/bin/$d.dll"; done
cp "$HERE/EndpointRunner.cs.txt" "$RUN/EndpointRunner.cs"
CSC=$(ls -d /usr/share/dotnet/sdk/*/Roslyn/bincore/csc.dll | tail -1)
dotnet "$CSC" -nologo -noconfig -nostdlib -target:exe -out:"$RUN/bin/runner.exe" $REFS "$RUN/EndpointRunner.cs" "$HERE/../ManagementEndpoint.cs" "$HERE/../UnlicensedLicensingEngine.cs"
cd "$RUN/bin" && exec mono runner.exe "$RUN/service"
