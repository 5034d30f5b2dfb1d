#!/bin/bash
cd "$(dirname "$0")"
setsid ./start.sh >/dev/null 2>&1 &
trap "kill -- -$!" EXIT
U=http://127.0.0.1:8080/Private/Admin/ajax/HoverTracking.aspx
SITE=http://127.0.0.1:8080/page.aspx
pass=0 fail=0
check() { # name, expected answer, curl args
  if [ "$(curl -s "${@:3}")" = "<div id=\"divResult\">$2</div>" ]; then pass=$((pass+1)); else fail=$((fail+1)); echo "FAIL: $1"; fi
}
for i in $(seq 60); do curl -sf -o /dev/null $U && break; sleep 1; done
rows() { sqlite3 src/App_Data/Tracking.db 'SELECT count(*) FROM ObjectHovers WHERE VisitID=12 AND PageID=3 AND ObjectID=7'; }
before=$(rows)
check hover 7 -e $SITE "$U?objid=7&pageid=3&visitid=12"
[ $(rows) = $((before+1)) ] && pass=$((pass+1)) || { fail=$((fail+1)); echo "FAIL: row not stored"; }
DENIED='Error! This page cannot be called directly!'
check no-referer "$DENIED" "$U?objid=7&pageid=3&visitid=12"
check other-site "$DENIED" -e http://example.com/ "$U?objid=7&pageid=3&visitid=12"
check bad-ids Error -e $SITE "$U?objid=x&pageid=3"
echo "$pass passed, $fail failed"
[ $fail = 0 ]
