#!/usr/bin/env bash
# Starts the program with the stand-ins it needs: the vendor licence server (always refuses), the Shopee API and the
# outside sites (answering from ./data/sites, see README); the whole-shop collector stand-in is put at the two
# collector programs' paths. Its files (settings aside) go to ./data; under Xvfb when there is no display.
set -eo pipefail
cd "$(dirname "$0")"
root=$(pwd)
dotnet build stubs/VendorServer -c Release -v q -nologo
dotnet build stubs/ShopeeApi -c Release -v q -nologo
dotnet build stubs/Sites -c Release -v q -nologo
dotnet build stubs/ZdCaiji -c Release -v q -nologo
dotnet build src -c Release -v q -nologo
mono stubs/VendorServer/bin/Release/net48/VendorServer.exe http://127.0.0.1:18080/ & vendor=$!
mono stubs/ShopeeApi/bin/Release/net48/ShopeeApi.exe http://127.0.0.1:18081/ stubs/ShopeeApi/bin/Release/net48/shopee_data.json \
  http://127.0.0.1:18082/ & shopee=$!
mkdir -p data/sites data/TmTbZdcj data/PddZdcj
mono stubs/Sites/bin/Release/net48/Sites.exe http://127.0.0.1:18082/ "$root/data/sites" & sites=$!
trap 'kill $vendor $shopee $sites 2>/dev/null' EXIT
cd data
cp "$root/stubs/ZdCaiji/bin/Release/net48/ZdCaiji.exe" TmTbZdcj/TbTmCaiji.exe
cp "$root/stubs/ZdCaiji/bin/Release/net48/ZdCaiji.exe" PddZdcj/PddCaiji.exe
export MONO_IOMAP=all
if [ -n "$DISPLAY" ]; then x=(); else x=(xvfb-run -a -n $((100 + RANDOM % 5000)) -s "-screen 0 1280x800x24"); fi
"${x[@]}" mono "$root/src/bin/Release/net48/LannoVik.exe"
