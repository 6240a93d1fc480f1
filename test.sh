#!/bin/bash
# Builds and starts the site on a fresh database, checks each job of the Shop Category page through it, and stops it all.
export DATA=$(mktemp -d)
. "$(dirname "$0")/run.sh"
trap 'stop; rm -rf "$DATA"' EXIT
U=http://127.0.0.1:8080
PAGE=$U/Preferences/ShopCategoryInfo.aspx
C="curl -s -b $DATA/jar -c $DATA/jar"
P=0
F=0

check()
{
    if [ $? = 0 ]; then P=$((P + 1)); else F=$((F + 1)); echo "FAILED: $1"; fi
}

field()
{
    sed -n "s/.*id=\"$1\" value=\"\([^\"]*\)\".*/\1/p" <<< "$2"
}

addShopCat()
{
    local sPage=$($C $PAGE)
    $C --data-urlencode "__VIEWSTATE=$(field __VIEWSTATE "$sPage")" --data-urlencode "__EVENTVALIDATION=$(field __EVENTVALIDATION "$sPage")" \
        --data-urlencode "txtShopCat=$1" -d btnAddShopCat=Add $PAGE
}

for i in $(seq 60); do curl -sf -o /dev/null $U/Login.aspx && break; sleep 1; done

[ "$(curl -s -o /dev/null -w '%{http_code} %{redirect_url}' $PAGE)" = "302 $U/Login.aspx" ]
check "not signed in: redirect to Login.aspx"

R=$($C -L -d txtStaffID=7 $U/Login.aspx)
grep -q 'class="blue"' <<< "$R" && ! grep -q 'class="data"' <<< "$R"
check "list: empty table"

addShopCat Food > /dev/null
R=$(addShopCat Drinks)
grep -q 'tdShopCateId_0">1 <.*>Food</a>.*tdShopCateId_1">2 <.*>Drinks</a>' <<< "$R" && [ $(addShopCat "" | grep -o 'class="data"' | wc -l) = 2 ]
check "add: ids 1 and 2, none for an empty name"

R=$($C "$PAGE?act=s&ShopCategoryId=1&ShopCategoryName=Fresh%20Food")
grep -q 'tdShopCateId_0">1 <.*>Fresh Food</a>' <<< "$R" && ! grep -q '>Food</a>' <<< "$R"
check "rename"

$C "$PAGE?act=s&ShopCategoryId=1&ShopCategoryName=Kid%27s%20%26%20Co" | grep -q '>Kid&#39;s &amp; Co</a>.*delete Kid\\u0027s &amp; Co ?'
check "rename: name encoded in the list and in the delete confirm"

$C "$PAGE?act=d&CatId=1" | grep -q 'tdShopCateId_0">2 <' && addShopCat Snacks | grep -q 'tdShopCateId_1">3 <.*>Snacks</a>'
check "delete: row gone, next id kept"

echo "$P passed, $F failed"
[ $F = 0 ]
