#!/usr/bin/env bash
# Makes the asset server stand-in's pack set (Packs/): the packs under Android/ and the pack list that the game reads
# (Config/Android/DownZipFileList.txt, lines dir,name,size,md5: dirs 1-7 a pack's files by the folder they are checked
# in, dir 8 the packs themselves). Three packs hold one blank bundle each (no art is shipped); the other four that the
# game's assetDownload.txt names list no files and so need no download. Run it again after changing the set.
set -euo pipefail
cd "$(dirname "$0")"
rm -rf Packs && mkdir -p Packs/Android Packs/Config/Android
work=$(mktemp -d)
trap 'rm -rf "$work"' EXIT
files=""
packs=""
# dir pack file: the scene packs unpack to Download/LevelAsset/, the enemy packs to Download/EnemyAsset/; the
# files of dirs 5, 6 and 1 are checked under Prefab/.
for entry in "5 sceneData1 city_hall" "6 sceneData2 city_gate" "1 enemyData1 wolf"; do
    set -- $entry
    mkdir -p "$work/$2/Prefab"
    printf 'blank bundle %s\n' "$3" > "$work/$2/Prefab/$3.assetbundle"
    touch -d '2020-01-01 00:00:00' "$work/$2/Prefab" "$work/$2/Prefab/$3.assetbundle"
    (cd "$work/$2" && TZ=UTC zip -X -q "../$2.zip" "Prefab/$3.assetbundle")
    cp "$work/$2.zip" "Packs/Android/$2.zip"
    f="$work/$2/Prefab/$3.assetbundle"
    files+="$1,$3,$(stat -c %s "$f"),$(md5sum "$f" | cut -d' ' -f1)"$'\n'
    packs+="8,$2,$(stat -c %s "Packs/Android/$2.zip"),$(md5sum "Packs/Android/$2.zip" | cut -d' ' -f1)"$'\n'
done
for empty in sceneData3 enemyData2 enemyData3 enemyData4; do packs+="8,$empty,0,0"$'\n'; done
printf '%s%s' "$files" "$packs" > Packs/Config/Android/DownZipFileList.txt
