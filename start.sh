#!/bin/bash
# myRoots を Mono で起動する。
#   足りない物を組み立て（dotnet build -c Release）、実行フォルダ（既定 run/、MYROOTS_RUN_DIR で変更可）に
#   myRoots.exe と代役（stubs/）と見本（sample/ のブック・ini・Files/ 等）を置き、そこで mono myRoots.exe を起動する。
#   見本は実行フォルダにブックが無い時だけ写すので、そこで保存したブックの変更も、見本に替えて置いたブックも次の起動で残る。
#   DISPLAY が無い時は xvfb-run で起動する。
set -e
cd "$(dirname "$0")"

BIN=bin/Release/net48
RUN=${MYROOTS_RUN_DIR:-run}

# 本体と代役（myRoots.stubs.dll, ExcelDataReader.dll 等）の組み立て（無い時、またはソースの方が新しい時）
if [ ! -f "$BIN/myRoots.exe" ] || [ -n "$(find src stubs myRoots.csproj -newer "$BIN/myRoots.exe" -type f -print -quit)" ]; then
    dotnet build myRoots.csproj -c Release
fi

mkdir -p "$RUN"
cp "$BIN"/myRoots.exe "$BIN"/*.dll "$RUN"/
[ -f "$BIN/myRoots.exe.config" ] && cp "$BIN/myRoots.exe.config" "$RUN"/

# ---- ネイティブの代役 libuser32.so（stubs/user32.c から gcc で作り、exe の横に置く） ----
if [ ! -f "$RUN/libuser32.so" ] || [ stubs/user32.c -nt "$RUN/libuser32.so" ]; then
    gcc -shared -fPIC -o "$RUN/libuser32.so" stubs/user32.c -lX11
fi
# ---- ここまで ----

# 見本のブック・ini・Files/・資料/（実行フォルダにブックが無い時だけ）
if [ -z "$(find "$RUN" -maxdepth 1 -iname '*.xls*' ! -name '~$*' -print -quit)" ]; then
    cp -rn sample/. "$RUN"/
fi

# Mono に要る設定
export MONO_IOMAP=all                                   # "\\" 区切りのパス
export LANG=ja_JP.UTF-8 LC_ALL=ja_JP.UTF-8              # ja-JP（日付セルの ToString() が yyyy/MM/dd H:mm:ss になる）
export MYROOTS_EXCEL="Excel.Application, myRoots.stubs" # Excel の代役（stubs/Excel.cs）

cd "$RUN"
if [ -z "$DISPLAY" ]; then
    exec xvfb-run -a mono myRoots.exe
fi
exec mono myRoots.exe
