#!/usr/bin/env bash
# Starts the worker and the front end with the README's scripts on this machine, then goes through
# the front end's jobs as a browser would: the form, a new locality, a photo, its thumbnail, the JSON.
cd "$(dirname "$0")/.." || exit 1
export PORT=${PORT:-18080}
work=$(mktemp -d)
./run-worker.sh > "$work/worker.log" 2>&1 & worker=$!
sleep 3
./run-frontend.sh > "$work/frontend.log" 2>&1 & frontend=$!
trap 'kill $worker $frontend; wait' EXIT
fail() { echo "smoke: $1"; cat "$work"/*.log; exit 1; }
site=http://127.0.0.1:$PORT
for i in $(seq 60); do curl -sf "$site/" > "$work/index.html" && break; sleep 1; done
grep -q 'name="LocalityName"' "$work/index.html" || fail "no form at Home/Index"
for page in Upload About; do curl -sf "$site/Home/$page" > /dev/null || fail "Home/$page does not open"; done
name="Smoke $RANDOM"
curl -sf -c "$work/jar" -b "$work/jar" "$site/Home/AddLocality" --data-urlencode "LocalityName=$name" \
  -d "CountryNameCode=CZ&lat=50&lng=14" > "$work/added.html" || fail "AddLocality failed"
rowKey=$(sed -n 's/.*key \([0-9a-f-]*\)<.*/\1/p' "$work/added.html")
[ -n "$rowKey" ] || fail "AddLocality did not show the stored locality"
python3 -c "import struct,zlib,sys
c=lambda t,d:struct.pack('>I',len(d))+t+d+struct.pack('>I',zlib.crc32(t+d))
sys.stdout.buffer.write(b'\x89PNG\r\n\x1a\n'+c(b'IHDR',struct.pack('>IIBBBBB',900,600,8,2,0,0,0))+c(b'IDAT',zlib.compress(b''.join(b'\0'+b'\x50\x90\x20'*900 for _ in range(600))))+c(b'IEND',b''))" > "$work/photo.png"
curl -sf -c "$work/jar" -b "$work/jar" "$site/Home/AddLocalityPhotos" -F "photo1=@$work/photo.png" | grep -q "Photos added" \
  || fail "AddLocalityPhotos failed"
thumbnails=${TMPDIR:-/tmp}/devstoreaccount1/blob/photos/thumbnails/$rowKey
for i in $(seq 30); do [ -n "$(ls "$thumbnails" 2>/dev/null)" ] && break; sleep 1; done
[ -n "$(ls "$thumbnails" 2>/dev/null)" ] || fail "the worker made no thumbnail"
curl -sf -X POST "$site/Home/GetAllLocalities" | grep -q "\"RowKey\":\"$rowKey\"" || fail "GetAllLocalities lacks the locality"
echo "smoke: the front end and the worker did every job"
