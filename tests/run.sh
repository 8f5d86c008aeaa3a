#!/bin/bash
# Builds RtaInfo and the PLM stand-in, starts the stand-in on loopback and runs RtaInfo against it.
cd "$(dirname "$0")/.." || exit 1
dotnet build -v q src/ElbeTor/ElbeTor/RtaInfo && dotnet build -v q stubs/plm || { echo "build failed"; exit 1; }
port=$((20000 + RANDOM % 20000))
stubs/plm/bin/Debug/net10.0/plm --urls http://127.0.0.1:$port >/dev/null &
trap "kill $!" EXIT
for i in $(seq 100); do (: </dev/tcp/127.0.0.1/$port) 2>/dev/null && break; sleep 0.2; done
pass=0 fail=0
check() # expected answer, then RtaInfo's arguments
{
    got=$(http_proxy=http://127.0.0.1:$port src/ElbeTor/ElbeTor/RtaInfo/bin/Debug/net10.0/RtaInfo "${@:2}")
    if [ "$got" = "$1" ]; then pass=$((pass + 1)); else fail=$((fail + 1)); echo "FAIL: RtaInfo ${*:2}: got '$got', expected '$1'"; fi
}
check "Gear pump housing" DESC 123
check "38468.51102.27113.40021" ID 123
check "Checked by QA" COM 123
check "Pumps" ATTR 123 "Part Family"
check "Valve seal" desc 456
check "Invalid arguments" ATTR 123
check "Invalid Command" NAME 123
check "Invalid Arguments" DESC
echo "$pass passed, $fail failed"
[ $fail = 0 ]
