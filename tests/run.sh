#!/usr/bin/env bash
cd "$(dirname "$0")/.." && dotnet build src || exit 1
u=http://localhost:$(python3 -c 'import socket;s=socket.socket();s.bind(("",0));print(s.getsockname()[1])')
mono src/bin/Debug/net48/CrossSectionService.exe $u/ >/dev/null & trap "kill $!" EXIT
curl -s --retry-connrefused --retry 9 $u/ >/dev/null
p=0 f=0
t() { if curl -s -w ' %{http_code} %{content_type}' -H Content-Type:application/xml "${@:3}" "$u/$2" | grep -q -- "$1"; then ((p++)); else ((f++)); echo "FAIL $2"; fi; }
c='CompositeType xmlns="http://schemas.datacontract.org/2004/07/CrossSectionService"'
t '>You entered: 5<' GetData -d '<int xmlns="http://schemas.microsoft.com/2003/10/Serialization/">5</int>'
t '>Hi Suffix<' GetDataUsingDataContract -d "<$c><BoolValue>true</BoolValue><StringValue>Hi </StringValue></CompositeType>"
t ' 500 ' GetDataUsingDataContract -d "<$c i:nil=\"true\" xmlns:i=\"http://www.w3.org/2001/XMLSchema-instance\"/>"
t '06:00","riverBed":1,"wlDown":3,"wlDownColor":"red","wlUp":3.6,"wlUpColor":"orange"' 'GetCrossSectionData?stnID=1&stnCode=G1&onDate=2026-06-01T07:00'
t '^null ' 'GetCrossSectionData?stnID=1&stnCode=P1&onDate=2026-06-01T07:00'
t '"red"/>.*>A&lt;B 4.5<.*"blue"/>.*>D 1<.* image/svg+xml$' 'GetFloodGate?wlUp=4.5&wlDown=1&wlUpHH=4&wlDownH=2&wlDownHH=3&textUp=A%3CB&textDown=D'
t '^<svg[^<]*><path[^<]*><path[^<]*stroke.*>P1 4<' 'GetPavement?stnCode=P1&pavement=5&wl=4'
t '"red"/>.*>P1 5.3<' 'GetPavement?stnID=2&stnCode=P1&isBinding=true'
echo "$p passed, $f failed"
[ $f = 0 ]
