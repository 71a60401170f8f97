#!/usr/bin/env bash
# Makes the sample room's Send/SendFile.zip as the client unpacks it (FrmExamineeMain.getAttachFile):
# the outer zip (password "alvirio") holds inner zips without password; ITQ.zip holds Picture/,
# GTQ.zip holds the GTQp/GTQi/GTQf bundles (포토샵/일러스트/플래시), each holding Image/.
# The pictures are blank placeholders. Needs zip and ImageMagick's convert.
set -euo pipefail
cd "$(dirname "$0")"
w=$(mktemp -d); trap 'rm -rf "$w"' EXIT
mkdir -p "$w/itq/Picture" "$w/p/Image" "$w/i/Image" "$w/f/Image" "$w/gtq" "$w/out"
for f in itq/Picture/logo itq/Picture/photo p/Image/p1 p/Image/p2 i/Image/i1 f/Image/f1; do
  convert -size 32x32 xc:white "$w/$f.jpg"
done
find "$w" -exec touch -d '2024-01-01 09:00:00' {} +
(cd "$w/itq" && zip -qXD -r ../out/ITQ.zip Picture)
for b in p i f; do (cd "$w/$b" && zip -qXD -r "../gtq/GTQ$b.zip" Image); done
touch -d '2024-01-01 09:00:00' "$w"/gtq/*.zip "$w"/out/ITQ.zip
(cd "$w/gtq" && zip -qXD ../out/GTQ.zip GTQp.zip GTQi.zip GTQf.zip)
touch -d '2024-01-01 09:00:00' "$w/out/GTQ.zip"
mkdir -p Send && rm -f Send/SendFile.zip
out="$PWD/Send/SendFile.zip"
(cd "$w/out" && zip -qXD -P alvirio "$out" ITQ.zip GTQ.zip)
