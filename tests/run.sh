#!/usr/bin/env bash
# Builds, starts the service on a free localhost port and calls each operation over HTTP.
cd "$(dirname "$0")/.." && dotnet build src -nologo -v q >/dev/null || exit 1
u=http://localhost:$(python3 -c 'import socket;s=socket.socket();s.bind(("",0));print(s.getsockname()[1])')
mono src/bin/Debug/net48/CrossSectionService.exe $u/ >/dev/null & pid=$!
trap 'kill $pid' EXIT
for i in {1..99}; do curl -s $u/ >/dev/null && break; sleep 0.2; done
p=0 f=0
t() { if grep -q -- "$2" <<<"$3"; then p=$((p+1)); else f=$((f+1)); echo "FAIL $1: $3"; fi; }
x() { curl -s -w ' %{http_code}' -H 'Content-Type: application/xml' -d "$2" $u/$1; }
c='CompositeType xmlns="http://schemas.datacontract.org/2004/07/CrossSectionService"'
t GetData '>You entered: 5<' "$(x GetData '<int xmlns="http://schemas.microsoft.com/2003/10/Serialization/">5</int>')"
t composite '>Hi Suffix<' "$(x GetDataUsingDataContract "<$c><BoolValue>true</BoolValue><StringValue>Hi </StringValue></CompositeType>")"
t 'null composite' ' 500$' "$(x GetDataUsingDataContract "<$c i:nil=\"true\" xmlns:i=\"http://www.w3.org/2001/XMLSchema-instance\"/>")"
g() { curl -s "$u/$1"; }
t 'reading between two' '{"onDate":"2026-06-01 06:00","riverBed":1,"wlDown":3,"wlDownColor":"red","wlUp":3.6,"wlUpColor":"orange"}' "$(g 'GetCrossSectionData?stnID=1&stnCode=G1&onDate=2026-06-01T07:00')"
t 'unknown station' '^null$' "$(g 'GetCrossSectionData?stnID=1&stnCode=P1&onDate=2026-06-01T07:00')"
echo "$p passed, $f failed"
[ $f = 0 ]
